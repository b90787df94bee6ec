/*
 * An empty query. Sending it returns the roles that GetRoles yields, as RoleDtos.
 */
using MideLix.Application.Dtos;
using Mediator;
using System.Collections.Generic;

namespace MideLix.Application.Data.Role.Queries
{
    public class GetRolesQuery : IRequest<List<RoleDto>>
    { 
    }
}
