/*
 * Identifies the receiving party by client id, email or merchant id, plus its displayable details.
 */
namespace MideLix.Application.Dtos.Paypal
{
    public class PayeeDto
    {
        public string ClientId;
        public string Email;
        public string MerchantId;
        public PayeeDisplayableDto PayeeDisplayable;
    }
}
