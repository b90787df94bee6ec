/*
 * Identifies the paying party by payer id and email, with a NameDto and a birth date kept as a
 * string.
 */
namespace MideLix.Application.Dtos.Paypal
{
    public class PayerDto
    {
        public string BirthDate;
        public string Email;
        public NameDto Name;
        public string PayerId;
    }
}
