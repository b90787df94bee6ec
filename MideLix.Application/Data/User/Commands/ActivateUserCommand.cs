/*
 * Carries a user id through Mediator to the handler. The handler passes the id unchanged to the
 * repository's ActivateUser and returns that call's boolean to the sender.
 */
using AutoMapper;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.User.Commands
{
    public class ActivateUserCommand : IRequest<bool>
    {
        /// <summary>
        /// Forwarded as given; nothing here checks it for null or empty before the repository call.
        /// </summary>
        public string Id { get; set; }
    }

    public class ActivateUserCommandHandler : IRequestHandler<ActivateUserCommand, bool>
    {
        private readonly IUserRepository userRepository;
        private readonly IMapper mapper;

        public ActivateUserCommandHandler(IUserRepository userRepository, IMapper mapper)
        {
            this.userRepository = userRepository;
            this.mapper = mapper;
        }

        public async ValueTask<bool> Handle(ActivateUserCommand request, CancellationToken cancellationToken)
        {
            return await userRepository.ActivateUser(request.Id);

        }
    }

}
