/*
 * Reads roles from the application database context for callers that depend on the role repository
 * interface. Its single query returns every stored role as a list, with no filtering.
 */
using MideLix.Application.Interfaces;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using MideLix.Infrastructure.Repositories;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MideLix.Infrastructure.Repositories
{
    public class RoleRepository : IRoleRepository
    {
        private readonly IApplicationDbContext context;

        public RoleRepository(IApplicationDbContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Materialises the whole Roles set in one asynchronous query; an empty table yields an
        /// empty list, not null.
        /// </summary>
        public async Task<List<Role>> GetRoles()
        {
            return await context.Roles.ToListAsync();
        }
    }
}
