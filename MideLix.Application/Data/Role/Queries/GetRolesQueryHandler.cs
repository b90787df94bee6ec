/*
 * Reads roles through the role repository's GetRoles and maps the collection to a list of RoleDto.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Role.Queries
{
    public class GetRolesQueryHandler : IRequestHandler<GetRolesQuery, List<RoleDto>>
    {

        private readonly IRoleRepository roleRepository;
        private readonly IMapper mapper;

        public GetRolesQueryHandler(IRoleRepository roleRepository, IMapper mapper)
        {
            this.roleRepository = roleRepository;
            this.mapper = mapper;
        }

        public async ValueTask<List<RoleDto>> Handle(GetRolesQuery request, CancellationToken cancellationToken)
        {
            // The query supplies no input, so every call performs the same repository read.
            var roles = await roleRepository.GetRoles();

            return mapper.Map<List<RoleDto>>(roles);
        }

    }
}
