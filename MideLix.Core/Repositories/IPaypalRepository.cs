/*
 * Order contract using PayPal Checkout SDK types: it builds an OrderRequest from a Plan and Codes,
 * then creates, captures or fetches orders and returns the raw HttpResponse.
 */
namespace MideLix.Core.Repositories
{
    using MideLix.Core.Entities;
    using PayPalCheckoutSdk.Orders;
    using PayPalHttp;

    public interface IPaypalRepository
    {
        OrderRequest BuildRequestBody(Plan plan, Codes code);
        Task<HttpResponse> CaptureOrder(string orderId, bool debug = false);
        Task<HttpResponse> CreateOrder(Plan plan, Codes code, bool debug);
        Task<HttpResponse> GetOrder(string orderId, bool debug = false);
    }
}
