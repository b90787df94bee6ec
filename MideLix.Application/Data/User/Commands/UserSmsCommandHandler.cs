/*
 * Fetches a user's SMS token by email from the user repository and wraps the result in a
 * UserSmsToken.
 */
using MideLix.Application.Models;
using MideLix.Core.Repositories;
using Mediator;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.User.Commands
{
    public class UserSmsCommandHandler : IRequestHandler<UserSmsCommand, UserSmsToken>
    {

        private readonly IUserRepository userRepository;

        public UserSmsCommandHandler(IUserRepository userRepository)
        {
            this.userRepository = userRepository;
        }

        public async ValueTask<UserSmsToken> Handle(UserSmsCommand request, CancellationToken cancellationToken)
        {
            var result = await userRepository.GetSmsToken(request.Email);

            // The raw repository result goes straight into the UserSmsToken constructor, with no
            // AutoMapper mapping.
            return new UserSmsToken(result);
        }

    }
}
