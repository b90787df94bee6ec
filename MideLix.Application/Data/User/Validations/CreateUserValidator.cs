/*
 * Validates a CreateUserCommand with FluentValidation before a user is created. Nombre, Apellido,
 * Correo and Password must each be non-empty and fit a length range, and Correo must also pass an
 * email check. Every rule's message comes from ValidationErrorDescriber, which is given the
 * property name and, for length rules, the bound. Under FluentValidation's default cascade mode
 * every rule in a chain runs, so an empty Nombre fails both NotEmpty and MinimumLength(3) and
 * reports two messages.
 */
using MideLix.Application.Common.ErrorDescribers;
using MideLix.Application.Data.User.Commands;
using FluentValidation;
using FluentValidation.Validators;

namespace MideLix.Application.Data.User.Validations;

public class CreateUserValidator : AbstractValidator<CreateUserCommand>
{
    public CreateUserValidator()
    {
        RuleFor(p => p.Nombre)
        .NotEmpty()
        .WithMessage(p => ValidationErrorDescriber.IsRequired(nameof(p.Nombre)))
        .MaximumLength(50)
        .WithMessage(p => ValidationErrorDescriber.MaxLength(nameof(p.Nombre), 50))
        .MinimumLength(3)
        .WithMessage(p => ValidationErrorDescriber.MinLength(nameof(p.Nombre), 3));

        RuleFor(p => p.Apellido)
        .NotEmpty()
        .WithMessage(p => ValidationErrorDescriber.IsRequired(nameof(p.Apellido)))
        .MaximumLength(50)
        .WithMessage(p => ValidationErrorDescriber.MaxLength(nameof(p.Apellido), 50))
        .MinimumLength(3)
        .WithMessage(p => ValidationErrorDescriber.MinLength(nameof(p.Apellido), 3));

        // AspNetCoreCompatible mode only checks for an @ that is neither the first nor the last
        // character, so "a@b" passes; the 3-to-50 length rules still apply after it.
        RuleFor(p => p.Correo)
        .NotEmpty()
        .WithMessage(p => ValidationErrorDescriber.IsRequired(nameof(p.Correo)))
        .EmailAddress(EmailValidationMode.AspNetCoreCompatible)
        .WithMessage(p => ValidationErrorDescriber.ValidEmail(nameof(p.Correo)))
        .MaximumLength(50)
        .WithMessage(p => ValidationErrorDescriber.MaxLength(nameof(p.Correo), 50))
        .MinimumLength(3)
        .WithMessage(p => ValidationErrorDescriber.MinLength(nameof(p.Correo), 3));

        // Password needs 8 to 50 characters, a higher minimum than the 3 used for the other
        // fields.
        RuleFor(p => p.Password)
        .NotEmpty()
        .WithMessage(p => ValidationErrorDescriber.IsRequired(nameof(p.Password)))
        .MaximumLength(50)
        .WithMessage(p => ValidationErrorDescriber.MaxLength(nameof(p.Password), 50))
        .MinimumLength(8)
        .WithMessage(p => ValidationErrorDescriber.MinLength(nameof(p.Password), 8));
    }
}
