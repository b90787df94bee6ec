/*
 * Holds the brand name and email shown for a payee; PayeeDto refers to it through
 * PayeeDisplayable.
 */
namespace MideLix.Application.Dtos.Paypal
{
    public class PayeeDisplayableDto
    {
        public string BrandName;
        public string Email;
    }
}
