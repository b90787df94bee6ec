/*
 * Handles the user's payment pages and the PayPal return after approval. Certificates, MyPayments
 * and Payments do the same work: they take the request id from segment 4 of the signed-in name,
 * load that request's payments and status log, and render, with any failure redirecting to
 * Home/Index. Success executes the approved payment with PayPal and stops at Cancel unless the
 * sale is completed. It then raises the promo code's use counter when a code was applied and
 * stores a UserPayment tied to the request.
 */
using MideLix.Application.Interfaces.Repositories;
using MideLix.Core.Abstractions.Services;
using MideLix.Core.Common;
using MideLix.Core.Entities;
using MideLix.Web.Extensions;
using MideLix.Web.Helpers;
using MideLix.Web.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System;
using System.Linq;
using System.Net.Http.Json;
using System.Threading.Tasks;
using MideLix.Web.Services;
using MideLix.Core.Repository;
using MideLix.Core.Helpers;
using System.Transactions;
using MideLix.Core.Enums;

namespace MideLix.Web.Controllers
{
    [Authorize]
    public partial class PaymentController : Controller
    {
        public async Task<IActionResult> Certificates()
        {
            try
            {
                // The id is parsed as int and then widened to long, so values beyond int range
                // throw and land in the catch.
                long requestId = int.Parse(User.Identity.Name.Split("_")[4].Split(':')[1].Trim());

                IPaypalRepository paypalRepository = HttpContext.RequestServices.GetService(typeof(IPaypalRepository)) as IPaypalRepository;

                PaymentsViewModel model = new PaymentsViewModel
                {
                    Payments = await paypalRepository.GetPaymentByRequestId(requestId)
                };

                model.RequestLogs = await (HttpContext.RequestServices.GetService(typeof(IRequestStatusLogService)) as IRequestStatusLogService).GetAll_VW(requestId);
                return View(model);
            }
            catch
            {
                return RedirectToAction("Index", "Home");
            }
        }
        /// <summary>
        /// PayPal returns to this action with token and PayerID; planId and codeid are bound from
        /// the request as well, and codeid 0 means no promo code.
        /// </summary>
        public async Task<IActionResult> Success(int planId, int codeid, string token, string PayerID)
        {
            try
            {
                var username = User.Identity.Name.Split('_')[0].Split(':')[1].Trim();
                var userSecurity = User.Identity.Name.Split('_')[1].Split(':')[1].Trim();
                int rolId = int.Parse(User.Identity.Name.Split("_")[2].Split(':')[1].Trim());
                int userId = int.Parse(User.Identity.Name.Split("_")[3].Split(':')[1].Trim());

                // Users in one of these role-change states are shown the success view without any
                // payment being executed.
                if (rolId == (int)EmailType.CambioAprobador || rolId == (int)EmailType.CambioAvaluador || rolId == (int)EmailType.CambioSolicitante)
                {
                    return View();
                }

                // Credentials and site URL are read from the Settings section on every call, and a
                // new PayPalService is made for each request.
                PayPalService payPalService = new PayPalService(Configuration.GetSection("Settings:PayPalClientId").Value,
                                                                Configuration.GetSection("Settings:PayPalSecret").Value,
                                                                Configuration.GetSection("Settings:SiteUrl").Value);

                System.Net.Http.HttpResponseMessage response = await payPalService.ExecutePaymentAccountDefault(token, PayerID);
                // Case-insensitive matching lets lowercase JSON names such as related_resources
                // bind to properties like Related_Resources.
                System.Text.Json.JsonSerializerOptions serializeOptions = new System.Text.Json.JsonSerializerOptions()
                {
                    PropertyNameCaseInsensitive = true
                };

                PaypalPayment paypalPayment = await response.Content.ReadFromJsonAsync<PaypalPayment>(serializeOptions);
                // Only the last related resource of the last transaction decides the outcome. If
                // either list is empty, LastOrDefault gives null, the access throws, and the user
                // lands on Home/Index, not Cancel.
                string status = paypalPayment.Transactions.LastOrDefault().Related_Resources.LastOrDefault().Sale.State;
                if (status != "completed")
                    return RedirectToAction(nameof(Cancel));

                Promocodes promocodes = new Promocodes();

                if (codeid != 0)
                {
                    promocodes = await (HttpContext.RequestServices.GetService(typeof(IPromoCodeService)) as IPromoCodeService).GetById(codeid);
                    // A counter that was never set starts at 1; otherwise it goes up by one, so 4
                    // becomes 5.
                    promocodes.Counter = promocodes.Counter != null ? promocodes.Counter += 1 : 1;
                    (HttpContext.RequestServices.GetService(typeof(IPromoCodeService)) as IPromoCodeService).Update(promocodes);
                }

                UserPayment userPayment = new UserPayment();

                userPayment.PlanId = planId;
                userPayment.Email = username;
                // Transaction number and environment come from the first transaction, while the
                // authorization is the sale id from the last one.
                userPayment.TransactionNumber = paypalPayment.Transactions.FirstOrDefault().Payment_Options.Partner_Transaction_Id;
                userPayment.PaymentEnvironment = paypalPayment.Transactions.FirstOrDefault().Payment_Options.Partner_Id;
                userPayment.PaymentId = paypalPayment.Id;
                userPayment.Authorization = paypalPayment.Transactions.LastOrDefault().Related_Resources.LastOrDefault().Sale.Id;
                userPayment.Amount = Convert.ToDouble(paypalPayment.Transactions.FirstOrDefault().Amount.Total.Replace(".", (HistoryHelpers.RetMinPrice(paypalPayment.Transactions.FirstOrDefault().Amount.Total) == 0) ? "" : ","));
                userPayment.PromoCodeId = codeid;
                // The promo code text is kept in the notes, and is empty when no code was used.
                userPayment.NotesLog = (codeid == 0) ? "" : promocodes.Code;

                // The payment is filed under the request id from segment 4 of the signed-in name.
                int requestId = int.Parse(User.Identity.Name.Split("_")[4].Split(':')[1].Trim());

                IPaypalRepository paypalRepository = HttpContext.RequestServices.GetService(typeof(IPaypalRepository)) as IPaypalRepository;

                await paypalRepository.CreatePayment(userPayment, requestId);

                return View();
            }
            catch (Exception e)
            {
                // Unlike the other actions, this one logs the failure before redirecting.
                LogHelpers.Logger(LogLevel.Error, e);
                return RedirectToAction("Index", "Home");
            }
        }

        public IActionResult Cancel() => View();

        public async Task<IActionResult> MyPayments()
        {
            try
            {
                // Same as Certificates, but the request id stays an int.
                int requestId = int.Parse(User.Identity.Name.Split("_")[4].Split(':')[1].Trim());

                IPaypalRepository paypalRepository = HttpContext.RequestServices.GetService(typeof(IPaypalRepository)) as IPaypalRepository;

                PaymentsViewModel model = new PaymentsViewModel
                {
                    Payments = await paypalRepository.GetPaymentByRequestId(requestId)
                };

                model.RequestLogs = await (HttpContext.RequestServices.GetService(typeof(IRequestStatusLogService)) as IRequestStatusLogService).GetAll_VW(requestId);
                return View(model);
            }
            catch
            {
                return RedirectToAction("Index", "Home");
            }
        }
        public async Task<IActionResult> Payments()
        {
            try
            {
                long requestId = int.Parse(User.Identity.Name.Split("_")[4].Split(':')[1].Trim());

                IPaypalRepository paypalRepository = HttpContext.RequestServices.GetService(typeof(IPaypalRepository)) as IPaypalRepository;

                PaymentsViewModel model = new PaymentsViewModel
                {
                    Payments = await paypalRepository.GetPaymentByRequestId(requestId)
                };

                model.RequestLogs = await (HttpContext.RequestServices.GetService(typeof(IRequestStatusLogService)) as IRequestStatusLogService).GetAll_VW(requestId);
                return View(model);
            }
            catch
            {
                return RedirectToAction("Index", "Home");
            }
        }
    }
}
