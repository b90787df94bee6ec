/*
 * Captures an existing PayPal order. The handler sends OrderId and the Debug flag to the PayPal
 * repository's CaptureOrder and returns the PayPal Checkout SDK Order read from the response, with
 * no DTO mapping.
 */
using MideLix.Core.Repositories;
using Mediator;
using PayPalCheckoutSdk.Orders;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Paypal.Commands
{
    public class CaptureOrderCommand : IRequest<Order>
    {
        public string OrderId { get; set; }
        public int CodeId { get; set; }
        public int PlanId { get; set; }
        public bool Debug { get; set; } 
    }

    public class CaptureOrderCommandHandler : IRequestHandler<CaptureOrderCommand, Order>
    {
        readonly IPaypalRepository paypalRepository;
        public CaptureOrderCommandHandler(IPaypalRepository paypalRepository)
        {
            this.paypalRepository = paypalRepository;
        }

        public async ValueTask<Order> Handle(CaptureOrderCommand request, CancellationToken cancellationToken)
        {
            // Result<Order>() reads the response body as the SDK Order type, and the caller
            // receives that object directly.
            return (await paypalRepository.CaptureOrder(request.OrderId, request.Debug)).Result<Order>();
        }
    }
}
