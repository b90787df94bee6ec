/*
 * Checks a CreateOrderCommand before it is handled, validating only PlanId.
 */
using MideLix.Application.Data.Paypal.Commands;
using MideLix.Application.Common.ErrorDescribers;
using FluentValidation;

namespace MideLix.Application.Data.Paypal.Validations
{
    public class CreateOrderValidator: AbstractValidator<CreateOrderCommand>
    {
        public CreateOrderValidator()
        {
            // NotEmpty on an int rejects only 0, the default value, so -1 passes.
            RuleFor(p=>p.PlanId).NotEmpty().WithMessage(p=> ValidationErrorDescriber.IsRequired.Invoke("Plan"));
        }
    }
}
