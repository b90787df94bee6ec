/*
 * Email contract that builds a message body from an exception and sends mail. Mail is filled
 * either from a template id with string tokens or from a ready body, and can carry named stream
 * attachments. It also exposes fixed subject and body pairs for the expired, suspended and
 * password notices.
 */
namespace MideLix.Core.Helpers;

public interface IEmailHelper
{
    string CreateBodyMessageFromException(Exception ex);
    /// <summary>
    /// SendMail and SendMailAsync share signatures and both return Task&lt;bool&gt;, so either must
    /// be awaited to read the result.
    /// </summary>
    Task<bool> SendMail(string subject, string from, string displayName, string[] toList, Dictionary<string, string> tokens, string templateId);
    Task<bool> SendMail(string subject, string from, string displayName, string[] toList, string body);
    Task<bool> SendMailAsync(string subject, string from, string displayName, string[] toList, Dictionary<string, string> tokens, string templateId);
    Task<bool> SendMailAsync(string subject, string from, string displayName, string[] toList, string body);
    Task<bool> SendMailAsync(string subject, string from, string displayName, string[] toList, Dictionary<string, string> tokens, string templateId, Dictionary<string, Stream> attachments);
    /// <summary>
    /// Each notice pairs a subject and a body, read by name or through Item1 and Item2.
    /// </summary>
    (string subject, string body) ExpiredNotice { get; }
    (string subject, string body) SuspendedNotice { get; }
    (string subject, string body) PasswordEmail { get; }
}
