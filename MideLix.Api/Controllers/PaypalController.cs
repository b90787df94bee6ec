/*
 * Runs the PayPal checkout from the server side: creating an order, capturing it, and reading an
 * order's details. Each action overwrites the command's Debug flag with the configured
 * PayPalSandbox setting before sending it through Sender. Each result is serialized with
 * Newtonsoft.Json before it is returned. A capture with status COMPLETED is where the purchase is
 * recorded locally: a payment is created from the captured amounts, the plan is assigned to the
 * signed-in user, and a code, if one was sent, is linked to that user.
 */
using MideLix.Api.Infrastructure;
using MideLix.Application.Data.Payment.Commands;
using MideLix.Application.Data.Paypal.Commands;
using MideLix.Application.Data.Paypal.Queries;
using MideLix.Application.Data.User.Commands;
using MideLix.Core.Entities;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

using Newtonsoft.Json;
namespace MideLix.Api.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class PaypalController : BaseController
    {
        private readonly ILogger<PaypalController> logger;
        private readonly UserManager<User> userManager;
        private readonly IOptions<Settings> settings;

        public PaypalController(ILogger<PaypalController> logger, UserManager<User> userManager, IOptions<Settings> settings)
        {
            this.logger = logger;
            this.userManager = userManager;
            this.settings = settings;
        }

        [HttpPost("CreateOrder")]
        public async Task<IActionResult> CreateOrder([FromBody] CreateOrderCommand command)
        {
            // Any Debug value sent by the client is replaced, so only configuration decides this
            // flag.
            command.Debug = settings.Value.PayPalSandbox;

            var order = await Sender.Send(command);

            // Serializing here returns the order as a JSON string instead of letting the
            // framework's formatter shape the object.
            string jsonObject = JsonConvert.SerializeObject(order);

            return Ok(jsonObject);
        }

        [HttpPost("CaptureOrder")]
        public async Task<IActionResult> CaptureOrder([FromBody] CaptureOrderCommand command)
        {
            command.Debug = settings.Value.PayPalSandbox;

            var capture = await Sender.Send(command);

            // Any other status skips all local bookkeeping and just echoes the capture back to the
            // client.
            if (capture.Status == "COMPLETED") {
                var user = await userManager.GetUserAsync(HttpContext.User);

                // A CodeId of 0 means no code was applied and is stored as null. SubTotal and
                // Total come from the first purchase unit, e.g. an item total of "90.00" and an
                // amount of "100.00" parse to 90.00m and 100.00m.
                var orderData = await Sender.Send(new CreatePaymentCommand()
                {
                    UserId = user.Id,
                    CodeId = command.CodeId == 0 ? null : command.CodeId,
                    OrderId = command.OrderId,
                    PlanId = command.PlanId,
                    SubTotal = decimal.Parse(capture.PurchaseUnits.First().AmountWithBreakdown.AmountBreakdown.ItemTotal.Value),
                    Total = decimal.Parse(capture.PurchaseUnits.First().AmountWithBreakdown.Value)
                });

                await Sender.Send(new AddUserPlanCommand()
                {
                    PlanId = command.PlanId,
                    UserId = user.Id,
                    PaymentId = orderData.Id
                });

                // The same zero-means-none rule applies here: the code is recorded for the user
                // only when a nonzero CodeId was sent.
                if(command.CodeId != 0)
                {
                    await Sender.Send(new AddUserCodeCommand()
                    {
                        CodeId = command.CodeId,
                        UserId = user.Id
                    });
                }
            }

            var jsonObject = JsonConvert.SerializeObject(capture);

            return Ok(jsonObject);
        }

        [HttpGet("OrderDetail/{order}")]
        public async Task<IActionResult> OrderDetails(string order)
        {
            var data = await Sender.Send(new GetOrderDetail
            {
                OrderId = order,
                Debug = settings.Value.PayPalSandbox
            });

            var jsonObject = JsonConvert.SerializeObject(data);

            return Ok(jsonObject);
        }
    }
}
