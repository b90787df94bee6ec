/*
 * Defines the FluentValidation rules for UpdateUserCommand. The OnlyPassword flag turns off the
 * name checks, while Correo is always checked. Password is checked only when one is supplied.
 */
using MideLix.Application.Data.User.Commands;
using FluentValidation;
using MideLix.Application.Common.ErrorDescribers;

namespace MideLix.Application.Data.User.Validations
{
    public class UpdateUserValidator : AbstractValidator<UpdateUserCommand>
    {
        public UpdateUserValidator()
        {
            // Only null is rejected here; an empty string id passes.
            RuleFor(p => p.Id)
                .NotNull();

            // Each check carries the condition !OnlyPassword. With OnlyPassword true and Nombre
            // empty, no Nombre error is raised; otherwise Nombre must have 3 to 50 characters.
            RuleFor(p => p.Nombre)
              .NotEmpty().When(w => !w.OnlyPassword).WithMessage(ValidationErrorDescriber.IsRequired("Nombre"))
              .MaximumLength(50).When(w => !w.OnlyPassword).WithMessage(ValidationErrorDescriber.MaxLength("Nombre", 50))
              .MinimumLength(3).When(w => !w.OnlyPassword).WithMessage(ValidationErrorDescriber.MinLength("Nombre", 3));

            RuleFor(p => p.Apellido)
              .NotEmpty().When(w => !w.OnlyPassword).WithMessage(ValidationErrorDescriber.IsRequired("Apellido"))
              .MaximumLength(50).When(w => !w.OnlyPassword).WithMessage(ValidationErrorDescriber.MaxLength("Apellido", 50))
              .MinimumLength(3).When(w => !w.OnlyPassword).WithMessage(ValidationErrorDescriber.MinLength("Apellido", 3));

            // Correo is checked whatever OnlyPassword says. It must be non-empty, pass the email
            // check in the ASP.NET Core compatible mode, and have 3 to 50 characters.
            RuleFor(p => p.Correo)
              .NotEmpty().WithMessage(p => ValidationErrorDescriber.IsRequired("Correo"))
              .EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible).WithMessage(p => ValidationErrorDescriber.ValidEmail("Correo"))
              .MaximumLength(50).WithMessage(p => ValidationErrorDescriber.MaxLength("Correo", 50))
              .MinimumLength(3).WithMessage(p => ValidationErrorDescriber.MinLength("Correo", 3));

            // A null or empty Password skips both checks, so leaving it out keeps the current
            // password valid here. A supplied one must have 8 to 50 characters, so "abc" fails the
            // minimum.
            RuleFor(p => p.Password)
              .MaximumLength(50).When(p => !string.IsNullOrEmpty(p.Password)).WithMessage(p => ValidationErrorDescriber.MaxLength("Password", 50))
              .MinimumLength(8).When(p => !string.IsNullOrEmpty(p.Password)).WithMessage(p => ValidationErrorDescriber.MinLength("Password", 8));
        }
    }


}
