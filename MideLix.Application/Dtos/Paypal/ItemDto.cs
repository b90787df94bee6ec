/*
 * Describes one line item of a purchase unit; Quantity is a string and UnitAmount and Tax are
 * MoneyDto, so line totals need parsing first.
 */
namespace MideLix.Application.Dtos.Paypal
{
    public class ItemDto
    {
        public string Category;
        public string Description;
        public string Name;
        public string Quantity;
        public string Sku;
        public MoneyDto Tax;
        public MoneyDto UnitAmount;
    }
}
