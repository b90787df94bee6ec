/*
 * Exposes payment records to authenticated callers, forwarding each request as a command or query
 * through Sender and returning its result. Creating a payment also assigns the paid plan to the
 * user, so the payment and the plan link are written in one request. The full payment list
 * requires the Admin role. The per-user listing lets admins see every payment and lets anyone else
 * read only the payments the IsCaller check admits.
 */
using MideLix.Application.Data.Payment.Commands;
using MideLix.Application.Data.Payment.Queries;
using MideLix.Application.Data.User.Commands;
using MideLix.Core.Entities;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;

using System.Security.Claims;

namespace MideLix.Api.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class PaymentsController : BaseController
    {
        private readonly UserManager<User> userManager;
        public PaymentsController(UserManager<User> userManager)
        {
            this.userManager = userManager;
        }

        [HttpPost]
        public async Task<IActionResult> CreatePayment(CreatePaymentCommand command)
        {
            // The payment is stored first because its generated Id is needed to link the user plan
            // below.
            var data = await Sender.Send(command);

            // Unlike the PayPal capture path, this assignment asks for certificates to be added.
            await Sender.Send(new AddUserPlanCommand
            {
                PlanId = command.PlanId,
                UserId = command.UserId,
                PaymentId = data.Id,
                AddCertificates = true
            });

            return Ok(data);
        }


        [HttpGet]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> GetAll()
        {
            var data = await Sender.Send(new GetAllPaymentQuery());

            return Ok(data);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> GetById(int id)
        {
            var data = await Sender.Send(new GetPaymentByIdQuery()
            {
                Id = id
            });

            return Ok(data);
        }

        [HttpGet("Order/{id}")]
        public async Task<IActionResult> GetByOrder(string id)
        {
            var data = await Sender.Send(new GetPaymentByOrderQuery()
            {
                OrderId = id
            });

            return Ok(data);
        }

        /// <summary>
        /// The leading slash makes this route absolute, so it ignores the controller's route
        /// prefix.
        /// </summary>
        [HttpGet("/api/Payments/User/{id}")]
        public async Task<IActionResult> GetByUser(string id)
        {
            var data = new List<Application.Dtos.PaymentDto>();

            // Admins get every payment, and the id segment is not used.
            if (HttpContext.User.IsInRole("Admin"))
            {
                data = await Sender.Send(new GetAllPaymentQuery());

            }
            else
            {

                // An empty id falls back to the signed-in user's id. IsCaller then decides whether
                // a non-admin may read that user's payments, and a refusal is answered through
                // Forbid.
                if (string.IsNullOrEmpty(id))
                    id = userManager.GetUserId(HttpContext.User);
                if (!IsCaller(id))
                    return Forbid();


                data = await Sender.Send(new GetPaymentByUserQuery()
                {
                    UserId = id
                });
            }
            return Ok(data);
        }

        [HttpPut]
        public async Task<IActionResult> UpdatePayment(UpdatePaymentCommand command)
        {
            var data = await Sender.Send(command);

            return Ok(data);
        }
    }
}
