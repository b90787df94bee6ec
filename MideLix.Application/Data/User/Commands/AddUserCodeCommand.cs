/*
 * Links a code to a user. The handler forwards the user's Guid and the integer code id to the
 * repository's SetUserCode, waits for it, and returns Mediator's Unit because the command yields
 * no value.
 */
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.User.Commands
{
    public class AddUserCodeCommand : IRequest
    {
        public Guid UserId { get; set; }
        public int CodeId { get; set; }
    }

    public class AddUserCodeCommandHandler : IRequestHandler<AddUserCodeCommand>
    {
        private readonly IUserRepository userRepository;

        public AddUserCodeCommandHandler(IUserRepository userRepository)
        {
            this.userRepository = userRepository;
        }

        public async ValueTask<Unit> Handle(AddUserCodeCommand request, CancellationToken cancellationToken)
        {
            await userRepository.SetUserCode(request.UserId, request.CodeId);
            return Unit.Value;
        }
    }

}
