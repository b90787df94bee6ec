/*
 * Validates an UpdateCodeCommand with FluentValidation: the code text's length, the discount's
 * range, and the order of the start and end dates when both are given; messages come from
 * ValidationErrorDescriber with field labels passed in.
 */
using MideLix.Application.Common.ErrorDescribers;
using MideLix.Application.Data.Code.Commands;
using FluentValidation;

namespace MideLix.Application.Data.Code.Validations;

public class UpdateCodeValidator : AbstractValidator<UpdateCodeCommand>
{
    public UpdateCodeValidator()
    {
        // Code must be non-null and 3 to 15 characters long; the NotNull check has no custom
        // message, so FluentValidation's default text applies to it.
        RuleFor(p => p.Code)
            .NotNull()
            .MinimumLength(3)
            .WithMessage(ValidationErrorDescriber.MinLength.Invoke("Codigo", 3))
            .MaximumLength(15)
            .WithMessage(ValidationErrorDescriber.MaxLength.Invoke("Codigo", 15));

        // For an int, NotEmpty rejects 0, so the accepted range is 1 to 100; 0 fails both the
        // required and greater-than checks, and 101 fails only the upper bound.
        RuleFor(p => p.Discount)
            .NotEmpty()
            .WithMessage(ValidationErrorDescriber.IsRequired.Invoke("Descuento"))
            .NotNull()
            .GreaterThan(0)
            .WithMessage(ValidationErrorDescriber.GreaterThanNumber.Invoke("Descuento", 0))
            .LessThanOrEqualTo(100)
            .WithMessage(ValidationErrorDescriber.LessThanNumber.Invoke("Descuento", 100));

        // Each date rule is skipped unless both dates are set; equal start and end dates fail both
        // rules, since each comparison is strict.
        RuleFor(p => p.StartDate)
            .LessThan(p => p.EndDate)
            .When(p => p.StartDate.HasValue && p.EndDate.HasValue)
            .WithMessage(p => ValidationErrorDescriber.LessThanDate.Invoke("De", p.EndDate.Value));
        // This rule mirrors the one above from the end date's side, so one bad pair reports an
        // error on both fields.
        RuleFor(p => p.EndDate)
            .GreaterThan(p => p.StartDate)
            .When(p => p.StartDate.HasValue && p.EndDate.HasValue)
            .WithMessage(p => ValidationErrorDescriber.GreaterThanDate.Invoke("Hasta", p.EndDate.Value));
    }
}
