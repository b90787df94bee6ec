namespace MideLix.Application.Models
{
    /// <summary>
    /// The e-mail of the user who asks for a verification token.
    /// </summary>
    public record UserSmsRequest(string email);
}
