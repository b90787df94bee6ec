/*
 * Validates a CreatePlanCommand with FluentValidation. The description must be present and 3 to 50
 * characters long, the price must be above zero, and both id fields must be positive. Each rule
 * carries a Spanish field label for its error message.
 */
using MideLix.Application.Common.ErrorDescribers;
using MideLix.Application.Data.Catalogs.Plans.Commands;

using FluentValidation;

namespace MideLix.Application.Data.Catalogs.Plans.Validations;
public class CreatePlanCommandValidator : AbstractValidator<CreatePlanCommand>
{
    public CreatePlanCommandValidator()
    {
        RuleFor(p => p.Description)
           .NotEmpty().WithMessage(ValidationErrorDescriber.IsRequired("Descripcion"))
           .MaximumLength(50).WithMessage(ValidationErrorDescriber.MaxLength("Descripcion", 50))
           .MinimumLength(3).WithMessage(ValidationErrorDescriber.MinLength("Descripcion", 3));
        RuleFor(p => p.Price)
           .GreaterThan(0.0).WithMessage(ValidationErrorDescriber.GreaterThanNumber("Precio", 0));
        // An id of 0 fails this rule and is reported as a missing selection, not as a range error.
        RuleFor(p => p.IdConsulta)
           .GreaterThan(0).WithMessage(ValidationErrorDescriber.IsRequired("Tipo de consulta"));
        RuleFor(p => p.IdTipoPlan)
           .GreaterThan(0).WithMessage(ValidationErrorDescriber.IsRequired("Tipo de plan"));
    }
}
