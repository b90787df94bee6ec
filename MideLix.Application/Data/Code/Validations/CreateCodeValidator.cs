/*
 * Validates a CreateCodeCommand with FluentValidation. Code and Discount must be present and
 * within fixed bounds. StartDate and EndDate are compared with each other only when both are set.
 * Each failure message comes from ValidationErrorDescriber, using the field label given in the
 * rule.
 */
using MideLix.Application.Common.ErrorDescribers;
using MideLix.Application.Data.Code.Commands;
using MideLix.Core.Repositories;
using FluentValidation;

namespace MideLix.Application.Data.Code.Validations
{
    public class CreateCodeValidator: AbstractValidator<CreateCodeCommand>
    {
        readonly ICodeRepository codeRepository;
        public CreateCodeValidator(ICodeRepository codeRepository)
        {
            this.codeRepository = codeRepository;         
            // Lengths from 3 to 15 pass: a 2-character code fails MinimumLength and a 16-character
            // code fails MaximumLength.
            RuleFor(p => p.Code)
              .NotNull().WithMessage(p => ValidationErrorDescriber.IsRequired.Invoke("Codigo"))
              .MinimumLength(3).WithMessage(p => ValidationErrorDescriber.MinLength.Invoke("Codigo", 3))
              .MaximumLength(15).WithMessage(p => ValidationErrorDescriber.MaxLength.Invoke("Codigo", 15));


            // The range excludes 0 and includes 100, so a discount of 0 fails and 100 passes.
            RuleFor(p => p.Discount)
                .NotNull().WithMessage(p => ValidationErrorDescriber.IsRequired.Invoke("Descuento"))
                .GreaterThan(0).WithMessage(p=> ValidationErrorDescriber.GreaterThanNumber.Invoke("Descuento",0))
                .LessThanOrEqualTo(100).WithMessage(p=> ValidationErrorDescriber.LessThanNumber.Invoke("Descuento", 100));

            // Both date rules share the same When guard, so nothing runs if either date is
            // missing. A start after the end fails both rules, giving one error for each property.
            RuleFor(p=>p.EndDate).GreaterThanOrEqualTo(p=>p.StartDate).
                When(p=>p.StartDate.HasValue && p.EndDate.HasValue)
                .WithMessage(p => ValidationErrorDescriber.GreaterThanDate.Invoke("Hasta", p.EndDate.Value));

            RuleFor(p => p.StartDate).LessThanOrEqualTo(p => p.EndDate).
                When(p => p.StartDate.HasValue && p.EndDate.HasValue)
                .WithMessage(p => ValidationErrorDescriber.LessThanDate.Invoke("De", p.EndDate.Value));
        }
    }
}
