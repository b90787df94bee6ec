using MideLix.Core.Repositories;
using Mediator;
using PayPalCheckoutSdk.Orders;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Paypal.Queries
{
    public class GetOrderDetail : IRequest<Order>
    {
        public string OrderId { get; set; }
        public bool Debug { get; set; }
    }

    public class GetOrderDetailHandler : IRequestHandler<GetOrderDetail, Order>
    {
        readonly IPaypalRepository paypalRepository;
        public GetOrderDetailHandler(IPaypalRepository paypalRepository)
        {
            this.paypalRepository = paypalRepository;
        }

        public async ValueTask<Order> Handle(GetOrderDetail request, CancellationToken cancellationToken)
        {
            // Like capture and create, the lookup uses the caller's Debug flag. The Order type
            // comes from the PayPal Checkout SDK response.
            return (await paypalRepository.GetOrder(request.OrderId, request.Debug)).Result<Order>(); ;
        }
    }
}
