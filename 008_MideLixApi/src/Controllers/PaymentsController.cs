/*
 * Handles payments through the mediator: create and the lookups by payment id, order id or user id
 * send a command or query and return the result in 200 OK. Every action needs an authenticated
 * caller, and listing every payment also needs the Admin role. The per-user listing adds its own
 * ownership check, using the injected UserManager to read the caller's id.
 */
using MideLix.Api.Infrastructure;
using MideLix.Application.Data.Payment.Commands;
using MideLix.Application.Data.Payment.Queries;
using MideLix.Core.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using PayPal;
using PayPal.Api;
using System;
using System.Threading.Tasks;

namespace MideLix.Api.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public partial class PaymentsController : BaseController
    {
        #region Public Constructors

        /// <summary>
        /// UserManager is used only to read the signed-in caller's user id from the claims
        /// principal.
        /// </summary>
        public PaymentsController(UserManager<User> userManager)
        {
            _userManager = userManager;
        }

        #endregion Public Constructors

        #region Public Methods

        [HttpPost]
        public async Task<IActionResult> CreatePayment(CreatePaymentCommand command)
        {
            var payment = await Sender.Send(command);

            return Ok(payment);
        }

        [HttpGet]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> GetAll()
        {
            var payments = await Sender.Send(new GetAllPaymentsQuery());

            return Ok(payments);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> GetById(int id)
        {
            var payment = await Sender.Send(new GetPaymentQuery(id));

            return Ok(payment);
        }

        /// <summary>
        /// The order id is a string, so any route segment binds without a type check.
        /// </summary>
        [HttpGet("Order/{id}")]
        public async Task<IActionResult> GetByOrder(string id)
        {
            var payment = await Sender.Send(new GetOrderPaymentQuery(id));

            return Ok(payment);
        }

        /// <summary>
        /// The template starts with a slash, so it ignores the controller prefix, yet it resolves
        /// to the same api/Payments/User path.
        /// </summary>
        [HttpGet("/api/Payments/User/{id}")]
        public async Task<IActionResult> GetByUser(string id)
        {
            // Admins may read any user's payments. Other callers must ask for their own id,
            // compared ignoring case so "ABC" matches "abc", or Forbid returns before any query is
            // sent.
            if (!HttpContext.User.IsInRole("Admin") && !string.Equals(id, _userManager.GetUserId(HttpContext.User), StringComparison.OrdinalIgnoreCase)) return Forbid();
            var payments = await Sender.Send(new GetUserPaymentsQuery(id));

            return Ok(payments);
        }

        #endregion Public Methods
    }
}
