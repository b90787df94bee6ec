/*
 * Pairs a total, as a currency code and string value, with the AmountBreakdownDto that itemizes
 * it.
 */
namespace MideLix.Application.Dtos.Paypal
{
    public class AmountWithBreakdownDto
    {
        public AmountBreakdownDto AmountBreakdown;
        public string CurrencyCode;
        public string Value;
    }
}
