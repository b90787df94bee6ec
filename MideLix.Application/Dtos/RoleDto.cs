/*
 * Names a role by its Guid id and display name.
 */
namespace MideLix.Application.Dtos;
public class RoleDto
{
    public Guid Id { get; set; }

    public string Name { get; set; }
}
