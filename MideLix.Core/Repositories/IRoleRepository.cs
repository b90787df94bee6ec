/*
 * Reads the Role list; GetRoles takes no filter.
 */
namespace MideLix.Core.Repositories;

using Entities;

public interface IRoleRepository
{
    Task<List<Role>> GetRoles();
}
