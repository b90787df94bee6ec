/*
 * Carries the disbursement mode of a purchase unit as a plain string; no allowed values are
 * enforced here.
 */
namespace MideLix.Application.Dtos.Paypal
{
    public class PaymentInstructionDto
    {
        public string DisbursementMode;
    }
}
