/*
 * Lets signed-in users open a new request form, view, edit and see certificates of existing
 * requests, and list a user's requests. Every action that takes an id first calls IsOwnRequest,
 * which reads the role and user id from segments 2 and 3 of the signed-in name, and only then
 * loads the request. MyRequest sends requestors without a plan to the plans page, and for admins
 * it runs the notification step before listing.
 */
using MideLix.Application.Interfaces.Repositories;
using MideLix.Application.Models;
using MideLix.Core.Common;
using MideLix.Core.Enums;
using MideLix.Web.Extensions;
using MideLix.Web.Helpers;
using MideLix.Web.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace MideLix.Web.Controllers
{
    [Authorize]
    public class UserActionsController : Controller
    {
        #region Request

        public IActionResult NewRequest()
        {
            FormRequestViewModel model = new FormRequestViewModel();
            return View(model);
        }

        [HttpGet("UserActions/Request/{id}/Edit")]
        public async Task<IActionResult> EditRequest(int id)
        {
            IRequestRepository requestRepository = HttpContext.RequestServices.GetService(typeof(IRequestRepository)) as IRequestRepository;
            // Ownership is checked before loading, so a requestor is redirected when the id is not
            // one of their own. Unlike the other actions, EditRequest has no try, so a repository
            // failure propagates instead of redirecting.
            if (!await IsOwnRequest(requestRepository, id)) return RedirectToAction("Index", "Home");
            RequestModel model = await requestRepository.RequestById(id);

            return View(model);
        }

        [HttpGet("UserActions/Request/{id}")]
        public async Task<IActionResult> Request(int Id)
        {
            try
            {
                IRequestRepository requestRepository = HttpContext.RequestServices.GetService(typeof(IRequestRepository)) as IRequestRepository;
                if (!await IsOwnRequest(requestRepository, Id)) return RedirectToAction("Index", "Home");
                RequestDetailViewModel requestDetailViewModel = new RequestDetailViewModel
                {
                    Request = await requestRepository.RequestById(Id)
                };
                return View(requestDetailViewModel);
            }
            catch
            {
                return RedirectToAction("Index", "Home");
            }
        }

        /// <summary>
        /// Get user request
        /// </summary>
        [HttpGet("UserActions/MyRequest")]
        public async Task<IActionResult> MyRequest()
        {
            try
            {
                IRequestRepository requestRepository = HttpContext.RequestServices.GetService(typeof(IRequestRepository)) as IRequestRepository;

                var username = User.Identity.Name.Split('_')[0].Split(':')[1].Trim();
                var userSecurity = User.Identity.Name.Split('_')[1].Split(':')[1].Trim();
                int RolId = int.Parse(User.Identity.Name.Split("_")[2].Split(':')[1].Trim());
                int UserId = int.Parse(User.Identity.Name.Split("_")[3].Split(':')[1].Trim());

                // The plan check applies only to requestors; other roles go on even without a
                // plan.
                if (!AdministrativeHelpers.UserHasPlan(HttpContext.RequestServices, User.Identity.Name) && RolId == (int)Roles.Requestor)
                {
                    return RedirectToAction("Index", "Plans");
                }

                // Requests are looked up by the signed-in user's id for every role.
                MyRequestViewModel myRequestViewModel = new MyRequestViewModel
                {
                    Requests = await requestRepository.GetByUserId(UserId)
                };

                if (RolId == (int)Roles.Admin)
                {
                    // Only admins trigger the notification step, which receives the name, the
                    // marker and the user id as text.
                    await HistoryHelpers.Notifications(HttpContext, username, userSecurity, UserId.ToString());
                }

                return View(myRequestViewModel);
            }
            catch
            {
                return RedirectToAction("Index", "Home");
            }
        }
        [HttpGet("UserActions/Certificate/{id}")]
        public async Task<IActionResult> Certificate(int Id)
        {
            try
            {
                IRequestRepository requestRepository = HttpContext.RequestServices.GetService(typeof(IRequestRepository)) as IRequestRepository;
                if (!await IsOwnRequest(requestRepository, Id)) return RedirectToAction("Index", "Home");
                CertificateViewModel certificateViewModel = new CertificateViewModel
                {
                    Request = await requestRepository.RequestById(Id)
                };
                return View(certificateViewModel);
            }
            catch
            {
                return RedirectToAction("Index", "Home");
            }
        }

        /// <summary>
        /// A requester opens only his own requests; the other roles work on the requests of all.
        /// </summary>
        private async Task<bool> IsOwnRequest(IRequestRepository requestRepository, int id)
        {
            // Roles other than requestor always pass. A requestor passes only when the id is among
            // the requests listed for their user id, so with no requests the list is empty and the
            // check fails.
            if (int.Parse(User.Identity.Name.Split("_")[2].Split(':')[1].Trim()) != (int)Roles.Requestor) return true;
            int UserId = int.Parse(User.Identity.Name.Split("_")[3].Split(':')[1].Trim());
            return (await requestRepository.GetByUserId(UserId)).Any(r => r.Id == id);
        }
        #endregion
    }
}
