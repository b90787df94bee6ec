namespace MideLix.Core.Common;

/// <summary>
/// A link of a user to a role; ApplicationDbContext fills the link's copied id columns when one is
/// added.
/// </summary>
public interface IUserInRole
{
    Guid UserId { get; }
}
