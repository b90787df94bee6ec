/*
 * Represents one refund: id, status, invoice id, the refunded Amount as a MoneyDto, and create and
 * update times as strings.
 */
namespace MideLix.Application.Dtos.Paypal
{
    public class RefundDto
    {
        public MoneyDto Amount;
        public string CreateTime;
        public string Id;
        public string InvoiceId;
        public string Status;
        public string UpdateTime;
    }
}
