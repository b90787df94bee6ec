/*
 * Carries a user id to the handler, which forwards it unchanged to the repository's ConfirmUser
 * and returns that boolean result to the sender.
 */
using AutoMapper;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.User.Commands
{
    public class ConfirmUserCommand : IRequest<bool>
    {
        public string Id { get; set; }
    }

    public class ConfirmUserCommandHandler : IRequestHandler<ConfirmUserCommand, bool>
    {
        private readonly IUserRepository userRepository;
        private readonly IMapper mapper;

        public ConfirmUserCommandHandler(IUserRepository userRepository, IMapper mapper)
        {
            this.userRepository = userRepository;
            this.mapper = mapper;
        }

        public async ValueTask<bool> Handle(ConfirmUserCommand request, CancellationToken cancellationToken)
        {
            // The boolean is passed straight back, so a failed confirmation shows up only as that
            // value or as an exception from the call.
            return await userRepository.ConfirmUser(request.Id);

        }
    }

}
