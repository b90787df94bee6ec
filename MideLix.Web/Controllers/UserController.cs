/*
 * Handles sign-up, the profile page and SMS tokens. Index builds the dynamic sign-up form from
 * IUserService. When the request carries metadata other than "0;0", it prefills job title and
 * company from the two ids in that metadata, and city and state from the job title's Value2Id. New
 * creates the profile inside a transaction, sends the welcome mails, and redirects to the
 * access-validation page with an encrypted success message. Profile and GetSmsToken read the user
 * from the segments of the signed-in name.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MideLix.Web.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Hosting;
using MideLix.Application.Interfaces.Services;
using MideLix.Core.Common;
using MideLix.Web.Extensions;
using MideLix.Application.Models;
using MideLix.Core.Enums;
using System.Transactions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using MideLix.Application.Interfaces.Repositories;
using MideLix.Application.Helpers;


namespace MideLix.Web.Controllers
{
    [Authorize]
    public class UserController : Controller
    {
        public async Task<IActionResult> Index()
        {
            IUserService userService = HttpContext.RequestServices.GetService(typeof(IUserService)) as IUserService;
            // ViewData keys come from EnumType member names, and the controls are stored under
            // FormType.New's name, so these keys and the ones the view reads must stay matched.
            IEnumerable<AbstractControl> abstractControls = await userService.CreateForm(Settings.enumDesc<FormType>(EnumType.FormNew), null, null);

            ViewData[nameof(EnumType.FormSetting)] = StringConstant.NewForm;            
            ViewData[nameof(EnumType.TrackButtonText)] = StringConstant.SignUp;
            ViewData[nameof(EnumType.FormId)] = (int)FormType.New;

            FormUserModel formUserModel = new FormUserModel();

            string metaData = HttpContext.Request.GetMetaData();
            // The metadata is split on StringConstant.CommaText, and its first two parts must
            // parse as ints or Index throws. Index has no try, so such a failure goes to the app's
            // exception handling.
            if (!string.IsNullOrEmpty(metaData) && metaData != "0;0")
            {
                ICatalogRepository catalogRepository = HttpContext.RequestServices.GetService(typeof(ICatalogRepository)) as ICatalogRepository;
                // Each prefilled field is found by its AbstractFieldKey. If the form has no field
                // with that key, FirstOrDefault gives null and the assignment throws.
                CodeValueFullModel codeValueJobTitle = catalogRepository.GetCodeValueById(int.Parse(metaData.Split(StringConstant.CommaText)[0]));

                ((AbstractField<CodeValueFullModel>)abstractControls.FirstOrDefault(x => x.AbstractFieldKey == "JobTitle")).Value = codeValueJobTitle;
                formUserModel.AreaId = codeValueJobTitle.CodeValueId;

                // City and state both come from the job title's Value2Id, not from the company.
                CodeValueFullModel codeValueCompany = catalogRepository.GetCodeValueById(int.Parse(metaData.Split(StringConstant.CommaText)[1]));

                ((AbstractField<CodeValueFullModel>)abstractControls.FirstOrDefault(x => x.AbstractFieldKey == "Company")).Value = codeValueCompany;
                formUserModel.CompanyId = codeValueCompany.CodeValueId;

                ((AbstractField<CodePostValueFullModel>)abstractControls.FirstOrDefault(x => x.AbstractFieldKey == "City")).Value = catalogRepository.GetCodePostByCodeValueId((int)PostCodes.City, codeValueJobTitle.Value2Id);
                ((AbstractField<CodePostValueFullModel>)abstractControls.FirstOrDefault(x => x.AbstractFieldKey == "State")).Value = catalogRepository.GetCodePostByCodeValueId((int)PostCodes.State, codeValueJobTitle.Value2Id);
                
            }

            ViewData[nameof(EnumType.FormElements)] = await userService.GetFormNew_UFormFormsControlTypes((int)FormType.New);
            ViewData[FormType.New.ToString()] = abstractControls;
            return View(formUserModel);
        }

        [HttpPost]
        public async Task<IActionResult> New(FormUserModel model)
        {
            try
            {
                IUserService userService = HttpContext.RequestServices.GetService(typeof(IUserService)) as IUserService;

                // Async flow must be enabled because CreateUserProfile is awaited inside the
                // scope; without it the ambient transaction would not follow the await. Complete
                // marks the scope to commit on disposal, and if the call throws, the scope is
                // disposed uncompleted and rolls back.
                using (TransactionScope transaction = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
                {
                    await userService.CreateUserProfile(model);

                    transaction.Complete();
                }

                // The mails run after the commit, so a mail failure leaves the profile created but
                // still sends the user back to Index with the unexpected-error flag.
                await userService.SendWelcomeMail(model);
                await AdministrativeHelpers.SendEmailFromTemplate(HttpContext.RequestServices, model.Email, EmailType.SignUp);

                // In Development the new password is placed in ViewData; in any other environment
                // the entry is null.
                ViewData[StringConstant.MessageInformation] = (HttpContext.RequestServices.GetService(typeof(IWebHostEnvironment)) as IWebHostEnvironment).IsDevelopment() ? model.Password : null;

                // The controller name is formed by replacing StringConstant.ControllerText in the
                // class name with StringConstant.BlankSpace.
                return RedirectToAction(nameof(RegistryController.AccessValidation), nameof(RegistryController).Replace(StringConstant.ControllerText, StringConstant.BlankSpace), new { message = Settings.EncryptDecrypt.Encrypt(StringConstant.AccountCreatedSuccessfully) });
            }
            catch
            {
                return RedirectToAction(nameof(Index), new { err = StringConstant.Unexpected });
            }
        }

        [HttpGet("User/Profile")]
        public async Task<IActionResult> Profile()
        {
            try
            {
                var userSecurity = User.Identity.Name.Split('_')[1].Split(':')[1].Trim();
                // With an empty marker segment the user goes to Home/Index. Otherwise the profile
                // form is built with the stored user record found by user name.
                if (!string.IsNullOrEmpty(userSecurity))
                {
                    var username = User.Identity.Name.Split('_')[0].Split(':')[1].Trim();

                    IUserService userService = HttpContext.RequestServices.GetService(typeof(IUserService)) as IUserService;

                    UserModel userModel = await userService.GetByUserName(username);

                    ViewData[nameof(EnumType.FormSetting)] = StringConstant.CreateForm;
                    ViewData[nameof(EnumType.TrackButtonText)] = StringConstant.UpdateText;

                    IEnumerable<AbstractControl> abstractControls = await userService.CreateForm(Settings.enumDesc<FormType>(EnumType.UserProfile), userModel);

                    ViewData[nameof(EnumType.FormElements)] = await userService.GetFormNew_UFormFormsControlTypes((int)FormType.UserProfile);
                    ViewData[FormType.UserProfile.ToString()] = abstractControls;
                    return View();
                }
                return RedirectToAction(nameof(HomeController.Index), nameof(HomeController).Replace(StringConstant.ControllerText, StringConstant.BlankSpace));
            }
            catch
            {
                return RedirectToAction(nameof(HomeController.Index), nameof(HomeController).Replace(StringConstant.ControllerText, StringConstant.BlankSpace));
            }
        }

        [HttpPost("User/GetSmsToken")]
        public async Task<IActionResult> GetSmsToken()
        {
            try
            {
                var username = User.Identity.Name.Split('_')[0].Split(':')[1].Trim();
                var user = User.Identity.Name.Split('_')[1].Split(':')[1].Trim();

                // The token is issued only when the marker segment ends with StringConstant.Ok;
                // other users get 400.
                if (user.EndsWith(StringConstant.Ok))
                {
                    IUserService userService = HttpContext.RequestServices.GetService(typeof(IUserService)) as IUserService;
                    // The token text comes back as a 200 body. An exception returns a redirect to
                    // Home/Index rather than an error status.
                    string response = await userService.GetToken(username);

                    return Ok(response);
                }
                else
                {
                    return BadRequest();
                }
            }
            catch
            {
                return RedirectToAction(nameof(HomeController.Index), nameof(HomeController).Replace(StringConstant.ControllerText, StringConstant.BlankSpace));
            }
        }
    }
}
