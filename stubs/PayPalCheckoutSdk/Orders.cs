// Stand-in for PayPalCheckoutSdk.Orders (billing stand-in, see README). Orders live in memory for
// the life of the process. A capture answers the order unpaid (its status stays CREATED) unless
// the order was approved first, and only OrderStore.Approve approves one: no start, setting or
// request of the program calls it, a test's own call does.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using PayPalHttp;

namespace PayPalCheckoutSdk.Orders
{
    public class Order
    {
        public string CheckoutPaymentIntent { get; set; }
        public string CreateTime { get; set; }
        public string ExpirationTime { get; set; }
        public string Id { get; set; }
        public string Status { get; set; }
        public string UpdateTime { get; set; }
        public List<LinkDescription> Links { get; set; }
        public Payer Payer { get; set; }
        public List<PurchaseUnit> PurchaseUnits { get; set; }
    }

    public class PurchaseUnit
    {
        public AmountWithBreakdown AmountWithBreakdown { get; set; }
        public string CustomId { get; set; }
        public string Description { get; set; }
        public string Id { get; set; }
        public string InvoiceId { get; set; }
        public string ReferenceId { get; set; }
        public string SoftDescriptor { get; set; }
        public List<Item> Items { get; set; }
        public Payee Payee { get; set; }
        public PaymentInstruction PaymentInstruction { get; set; }
        public PaymentCollection Payments { get; set; }
    }

    public class PaymentCollection
    {
        public List<Capture> Captures { get; set; }
    }

    public class Capture
    {
        public string Id { get; set; }
    }

    public class AmountWithBreakdown
    {
        public AmountBreakdown AmountBreakdown { get; set; }
        public string CurrencyCode { get; set; }
        public string Value { get; set; }
    }

    public class AmountBreakdown
    {
        public Money Discount { get; set; }
        public Money Handling { get; set; }
        public Money Insurance { get; set; }
        public Money ItemTotal { get; set; }
        public Money Shipping { get; set; }
        public Money ShippingDiscount { get; set; }
        public Money TaxTotal { get; set; }
    }

    public class Money
    {
        public string CurrencyCode { get; set; }
        public string Value { get; set; }
    }

    public class Item
    {
        public string Category { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string Quantity { get; set; }
        public string Sku { get; set; }
        public Money Tax { get; set; }
        public Money UnitAmount { get; set; }
    }

    public class LinkDescription
    {
        public string EncType { get; set; }
        public string Href { get; set; }
        public string MediaType { get; set; }
        public string Method { get; set; }
        public string Rel { get; set; }
        public string Title { get; set; }
    }

    public class Payer
    {
        public string BirthDate { get; set; }
        public string Email { get; set; }
        public string PayerId { get; set; }
        public Name Name { get; set; }
    }

    public class Name
    {
        public string AlternateFullName { get; set; }
        public string FullName { get; set; }
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public string Surname { get; set; }
    }

    public class Payee
    {
        public string ClientId { get; set; }
        public string Email { get; set; }
        public string MerchantId { get; set; }
        public PayeeDisplayable PayeeDisplayable { get; set; }
    }

    public class PayeeDisplayable
    {
        public string BrandName { get; set; }
        public string Email { get; set; }
    }

    public class PaymentInstruction
    {
        public string DisbursementMode { get; set; }
    }

    public class Refund
    {
        public Money Amount { get; set; }
        public string CreateTime { get; set; }
        public string Id { get; set; }
        public string InvoiceId { get; set; }
        public string Status { get; set; }
        public string UpdateTime { get; set; }
    }

    public class OrderRequest
    {
        public string CheckoutPaymentIntent { get; set; }
        public List<PurchaseUnitRequest> PurchaseUnits { get; set; }
        public ApplicationContext ApplicationContext { get; set; }
    }

    public class PurchaseUnitRequest
    {
        public string ReferenceId { get; set; }
        public string Description { get; set; }
        public string SoftDescriptor { get; set; }
        public string CustomId { get; set; }
        public AmountWithBreakdown AmountWithBreakdown { get; set; }
        public List<Item> Items { get; set; }
    }

    public class ApplicationContext
    {
        public string BrandName { get; set; }
        public string LandingPage { get; set; }
        public string UserAction { get; set; }
        public string ReturnUrl { get; set; }
        public string CancelUrl { get; set; }
    }

    public class OrderActionRequest
    {
    }

    public class OrdersCreateRequest : HttpRequest
    {
        private OrderRequest body;

        public void RequestBody(OrderRequest body) => this.body = body;

        internal override object Send()
        {
            var id = Guid.NewGuid().ToString("N").Substring(0, 17).ToUpperInvariant();
            // The approve link is the ReturnUrl with the order id appended as token, unlike
            // PayPal, whose approve link opens its own checkout page.
            var order = new Order
            {
                Id = id,
                Status = "CREATED",
                CheckoutPaymentIntent = body.CheckoutPaymentIntent,
                CreateTime = DateTime.UtcNow.ToString("o"),
                Links = new List<LinkDescription>
                {
                    new LinkDescription { Rel = "self", Href = $"/v2/checkout/orders/{id}", Method = "GET" },
                    new LinkDescription { Rel = "approve", Href = $"{body.ApplicationContext?.ReturnUrl}&token={id}", Method = "GET" },
                    new LinkDescription { Rel = "capture", Href = $"/v2/checkout/orders/{id}/capture", Method = "POST" }
                },
                PurchaseUnits = body.PurchaseUnits.Select(unit => new PurchaseUnit
                {
                    ReferenceId = unit.ReferenceId,
                    Description = unit.Description,
                    SoftDescriptor = unit.SoftDescriptor,
                    CustomId = unit.CustomId,
                    AmountWithBreakdown = unit.AmountWithBreakdown,
                    Items = unit.Items
                }).ToList()
            };
            OrderStore.Orders[id] = order;
            return order;
        }
    }

    public class OrdersCaptureRequest : HttpRequest
    {
        private readonly string orderId;

        public OrdersCaptureRequest(string orderId) => this.orderId = orderId;

        /// <summary>
        /// The header is stored but never read, so the whole order always comes back, unlike
        /// PayPal, which answers a minimal body unless return=representation is asked.
        /// </summary>
        public void Prefer(string prefer) => Headers["Prefer"] = prefer;

        /// <summary>
        /// The body is dropped, unlike the SDK request, which sends it.
        /// </summary>
        public void RequestBody(OrderActionRequest body) { }

        internal override object Send()
        {
            var order = OrderStore.Find(orderId);
            // PayPal rejects the capture of an unapproved or already captured order with an error;
            // this stub instead returns such an order as it stands.
            if (order.Status == "APPROVED")
            {
                order.Status = "COMPLETED";
                order.UpdateTime = DateTime.UtcNow.ToString("o");
                foreach (var unit in order.PurchaseUnits)
                    unit.Payments = new PaymentCollection { Captures = new List<Capture> { new Capture { Id = Guid.NewGuid().ToString("N").Substring(0, 17).ToUpperInvariant() } } };
            }
            return order;
        }
    }

    public class OrdersGetRequest : HttpRequest
    {
        private readonly string orderId;

        public OrdersGetRequest(string orderId) => this.orderId = orderId;

        internal override object Send() => OrderStore.Find(orderId);
    }

    /// <summary>
    /// The orders of this process. Approve stands for the buyer's approval on PayPal's site.
    /// </summary>
    public static class OrderStore
    {
        internal static readonly ConcurrentDictionary<string, Order> Orders = new ConcurrentDictionary<string, Order>();

        internal static Order Find(string orderId) =>
            orderId != null && Orders.TryGetValue(orderId, out var order) ? order : throw new HttpException($"RESOURCE_NOT_FOUND: order {orderId}");

        public static void Approve(string orderId, Payer payer)
        {
            var order = Find(orderId);
            order.Status = "APPROVED";
            order.Payer = payer;
        }
    }
}
