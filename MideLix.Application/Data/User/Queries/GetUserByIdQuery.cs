/*
 * Looks up a single user by string id. The handler calls the repository's GetUserById and converts
 * the entity to a UserDto through AutoMapper before returning it.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.User.Queries
{
    public class GetUserByIdQuery : IRequest<UserDto>
    {
        public string Id { get; set; }
    }
    public class GetUserByIdQueryHandler : IRequestHandler<GetUserByIdQuery, UserDto>
    {
        private readonly IUserRepository userRepository;
        private readonly IMapper mapper;

        public GetUserByIdQueryHandler(IUserRepository userRepository, IMapper mapper)
        {
            this.userRepository = userRepository;
            this.mapper = mapper;
        }
        public async ValueTask<UserDto> Handle(GetUserByIdQuery request, CancellationToken cancellationToken)
        {
            // The id string is passed through without parsing, so its format is whatever the
            // repository accepts.
            var user = await userRepository.GetUserById(request.Id);
            return mapper.Map<UserDto>(user);
        }
    }

    
}
