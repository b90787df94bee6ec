/*
 * Admin-only catalog pages that list plans and promo codes. Each action resolves its repository
 * from the request's services, loads records filtered by enum names passed as strings, and renders
 * its view. Any exception, including one from a missing service, sends the user to Home/Index
 * instead.
 */
using MideLix.Application.Interfaces.Repositories;
using MideLix.Core.Common;
using MideLix.Core.Enums;
using MideLix.Web.Extensions;
using MideLix.Web.Helpers;
using MideLix.Web.Models;
using MideLix.Web.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;

namespace MideLix.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class CatalogsController : Controller
    {
        public async Task<IActionResult> Plans()
        {
            try
            {
                IPaypalRepository paypalRepository = HttpContext.RequestServices.GetService(typeof(IPaypalRepository)) as IPaypalRepository;
                // Plans are filtered by AccountType.C and StatusType.A, each passed as its member
                // name through ToString.
                PlansViewModel model = new PlansViewModel
                {
                    Plans = await paypalRepository.GetPlans(AccountType.C.ToString(), StatusType.A.ToString())
                };
                return View(model);
            }
            catch
            {
                return RedirectToAction("Index", "Home");
            }
        }
        public async Task<IActionResult> PromoCodes()
        {
            try
            {
                // If the repository is not registered, the as-cast gives null and the call below
                // throws into the catch.
                ICatalogRepository catalogRepository = HttpContext.RequestServices.GetService(typeof(ICatalogRepository)) as ICatalogRepository;
                PromoCodesViewModel model = new PromoCodesViewModel
                {
                    PromoCodes = await catalogRepository.GetPromoCodesGridAsync(StatusType.A.ToString())
                };
                return View(model);
            }
            catch
            {
                return RedirectToAction("Index", "Home");
            }
        }
    }
}
