/*
 * Builds a domain user from the request's email, first name and last name and asks the repository
 * to create it with the given password and role. The handler then maps the stored entity to a
 * UserDto through AutoMapper and returns it.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.User.Commands
{
    public class CreateUserCommand : IRequest<UserDto>
    {
        public string Id { get; set; }
        public string UserName { get; set; }
        public string Correo { get; set; }
        public string Nombre { get; set; }
        public string Apellido { get; set; }
        public string Password { get; set; }
        public string Role { get; set; }
    }

    public class CreateUserCommandHandler : IRequestHandler<CreateUserCommand, UserDto>
    {
        private readonly IUserRepository userRepository;
        private readonly IMapper mapper;

        public CreateUserCommandHandler(IUserRepository userRepository, IMapper mapper)
        {
            this.userRepository = userRepository;
            this.mapper = mapper;
        }

        public async ValueTask<UserDto> Handle(CreateUserCommand request, CancellationToken cancellationToken)
        {
            // UserName is filled from Correo, so the login name equals the email. The request's Id
            // and UserName properties are not read.
            var user = new MideLix.Core.Entities.User
            {
                UserName = request.Correo,
                Email = request.Correo,
                LastName = request.Apellido,
                Name = request.Nombre
                
        };

            // Password and role go to the repository as separate arguments and are never set on
            // the entity object.
            var data = await userRepository.CreateUser(user, request.Password, request.Role);

            return mapper.Map<UserDto>(data);

        }
    }

}
