/*
 * Represents an amount as a currency code and a string value, leaving decimal parsing and
 * formatting to the caller.
 */
namespace MideLix.Application.Dtos.Paypal
{
    public class MoneyDto
    {
        public string CurrencyCode;
        public string Value;
    }
}
