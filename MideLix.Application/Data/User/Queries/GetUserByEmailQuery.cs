/*
 * Looks up a single user by email address. The handler passes the address to the repository's
 * GetUserByEmail and maps the resulting entity to a UserDto with AutoMapper.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.User.Queries
{
    public class GetUserByEmailQuery : IRequest<UserDto>
    {
      public string Email { get; set; }
    }
    public class GetUserByEmailQueryHandler : IRequestHandler<GetUserByEmailQuery, UserDto>
    {
        private readonly IUserRepository userRepository;
        private readonly IMapper mapper;

        public GetUserByEmailQueryHandler(IUserRepository userRepository, IMapper mapper)
        {
            this.userRepository = userRepository;
            this.mapper = mapper;
        }
        public async ValueTask<UserDto> Handle(GetUserByEmailQuery request, CancellationToken cancellationToken)
        {
            var user = await userRepository.GetUserByEmail(request.Email);
            // Whatever the repository returns, including no match, is handed to the mapper as is;
            // no separate not-found branch exists here.
            return mapper.Map<UserDto>(user);
        }
    }

    
}
