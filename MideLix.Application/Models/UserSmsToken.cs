namespace MideLix.Application.Models
{
    /// <summary>
    /// A verification token issued for a user.
    /// </summary>
    public record UserSmsToken(string token);
}
