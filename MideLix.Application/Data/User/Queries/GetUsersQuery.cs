/*
 * Returns every user the repository's GetUsers yields. The handler maps the collection to a List
 * of UserDto in one AutoMapper call.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.User.Queries
{
    public class GetUsersQuery : IRequest<List<UserDto>>
    {
    }
    public class GetUsersHandler : IRequestHandler<GetUsersQuery, List<UserDto>>
    {
        private readonly IUserRepository userRepository;
        private readonly IMapper mapper;

        public GetUsersHandler(IUserRepository userRepository, IMapper mapper)
        {
            this.userRepository = userRepository;
            this.mapper = mapper;
        }
        public async ValueTask<List<UserDto>> Handle(GetUsersQuery request, CancellationToken cancellationToken)
        {
            var user = await userRepository.GetUsers();
            // The mapper converts the whole collection at once, so an empty result becomes an
            // empty list of the same shape.
            return mapper.Map<List<UserDto>>(user);
        }
    }

    
}
