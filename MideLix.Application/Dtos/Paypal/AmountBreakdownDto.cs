/*
 * Holds the component amounts of an order total, each as a MoneyDto. Members are public fields,
 * which System.Text.Json ignores unless field serialization is enabled.
 */
namespace MideLix.Application.Dtos.Paypal
{
    public class AmountBreakdownDto
    {
        public MoneyDto Discount;
        public MoneyDto Handling;
        public MoneyDto Insurance;
        public MoneyDto ItemTotal;
        public MoneyDto Shipping;
        public MoneyDto ShippingDiscount;
        public MoneyDto TaxTotal;
    }
}
