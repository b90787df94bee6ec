/*
 * Serves the landing, privacy, welcome and error pages and signs users out. Welcome reads the
 * user's details from the signed-in name, which is a string of "key:value" segments joined by '_':
 * segment 0 is the user name, 1 a security marker, 2 the role id and 3 the user id. A user whose
 * role id matches one of four EmailType values and whose marker ends in "O" gets a templated email
 * and a status update. Every other user gets the sign-in welcome mail.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using MideLix.Application.Interfaces.Services;
using MideLix.Core.Common;
using MideLix.Core.Enums;
using MideLix.Web.Extensions;
using MideLix.Web.Models;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace MideLix.Web.Controllers
{
    public class HomeController : Controller
    {
        [Authorize]
        public async Task<IActionResult> Welcome()
        {
            try
            {
                IUserService userService = HttpContext.RequestServices.GetService(typeof(IUserService)) as IUserService;

                // For a name "u:user_s:abcO_r:5_i:40" this gives user name "user", marker "abcO",
                // role 5 and user id 40. A user name containing '_' would shift every later
                // segment.
                var username = User.Identity.Name.Split('_')[0].Split(':')[1].Trim();
                var userSecurity = User.Identity.Name.Split('_')[1].Split(':')[1].Trim();
                int rolId = int.Parse(User.Identity.Name.Split("_")[2].Split(':')[1].Trim());
                int userId = int.Parse(User.Identity.Name.Split("_")[3].Split(':')[1].Trim());

                if (rolId == (int)EmailType.CambioAprobador || rolId == (int)EmailType.CambioAvaluador || rolId == (int)EmailType.CambioSolicitante || rolId == (int)EmailType.CreacionAmdin)
                {
                    if (userSecurity.EndsWith("O"))
                    {
                        IRolePermissionService rolePermissionService = HttpContext.RequestServices.GetService(typeof(IRolePermissionService)) as IRolePermissionService;


                        var rolePermission = await rolePermissionService.GetById(rolId);

                        await userService.SendEmailFromTemplate(username, rolId, userId, rolePermission.Role.Name, (int)rolePermission.RoleId);

                        string updateStatus = await userService.UpdateStatusUser(userId, (int)rolePermission.RoleId, rolId);

                        // Both the service reply and StringConstant.Ok are decrypted before
                        // comparing, so the check works on plain text. Any other reply sends the
                        // user to Index with an error flag.
                        if (Settings.EncryptDecrypt.Decrypt(updateStatus) != Settings.EncryptDecrypt.Decrypt(StringConstant.Ok))
                        {
                            return RedirectToAction(nameof(Index), new { err = DefaultConstant.Error });
                        }
                        userSecurity = userSecurity + Settings.EncryptDecrypt.Encrypt(StringConstant.Ok);
                    }
                    return View();
                }

                await userService.SendWelcomeMailFromTemplate(User.Identity.Name, Models.EmailType.SignIn, userId: userId);
                return View();
            }
            catch
            {
                // Any failure, including a malformed name that breaks the parsing above, ends the
                // cookie session before returning to Index.
                await HttpContext.SignOutAsync(CookieAuthenticationDefaults.AuthenticationScheme);
                return RedirectToAction(nameof(Index));
            }
        }
        public IActionResult Index() => View();
        public IActionResult Privacy() => View();

        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public async Task<IActionResult> Error()
        {
            try
            {
                ITraceLogService traceLogService = HttpContext.RequestServices.GetService(typeof(ITraceLogService)) as ITraceLogService;
                // If no Activity is current this throws, and the catch still renders the error
                // view, so logging never blocks the page.
                await traceLogService.TraceErrorAsync(Activity.Current.TraceId.ToString(), Activity.Current.Id, HttpContext.Request.Path, HttpContext.Response.StatusCode, DefaultConstant.EmptyResetDefaultCache);
                return View();
            }
            catch
            {
                return View();
            }
        }

        public async Task LogoutAsync()
        {
            // Clears the local cookie first, then signs out of the OpenID Connect scheme, which
            // redirects to the provider's sign-out.
            await HttpContext.SignOutAsync(CookieAuthenticationDefaults.AuthenticationScheme);
            await HttpContext.SignOutAsync(Microsoft.AspNetCore.Authentication.OpenIdConnect.OpenIdConnectDefaults.AuthenticationScheme);
        }
        [HttpGet]
        public IActionResult AccessDenied()
        {
            return RedirectToAction("AccessDenied", "Registry");
        }
    }
}
