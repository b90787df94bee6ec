/*
 * Sets a user's password through the user repository and maps the User entity it returns to a
 * UserDto.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.User.Commands
{
    public class UpdateUserPasswordCommandHandler : IRequestHandler<UpdateUserPasswordCommand, UserDto>
    {

        private readonly IUserRepository userRepository;
        private readonly IMapper mapper;

        public UpdateUserPasswordCommandHandler(IUserRepository userRepository, IMapper mapper)
        {
            this.userRepository = userRepository;
            this.mapper = mapper;
        }

        public async ValueTask<UserDto> Handle(UpdateUserPasswordCommand request, CancellationToken cancellationToken)
        {
            // Unlike UpdateUserCommandHandler with OnlyPassword set, this path sends no email.
            Core.Entities.User user = await userRepository.UpdateUserPassword(request.Id, request.Password);
            return mapper.Map<UserDto>(user);
        }

    }
}
