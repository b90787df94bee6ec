using FluentValidation;
using Mediator;

namespace MideLix.Api
{
    /// <summary>
    /// Runs the FluentValidation validators of a message before its handler; a failure throws
    /// ValidationException, which the API answers with 400 and the messages.
    /// </summary>
    public sealed class ValidationBehaviour<TMessage, TResponse> : MessagePreProcessor<TMessage, TResponse>
        where TMessage : IMessage
    {
        private readonly IEnumerable<IValidator<TMessage>> validators;

        public ValidationBehaviour(IEnumerable<IValidator<TMessage>> validators) => this.validators = validators;

        protected override async ValueTask Handle(TMessage message, CancellationToken cancellationToken)
        {
            var failures = new List<FluentValidation.Results.ValidationFailure>();
            foreach (var validator in validators)
                failures.AddRange((await validator.ValidateAsync(message, cancellationToken)).Errors);

            if (failures.Count > 0)
                throw new ValidationException(failures);
        }
    }
}
