/*
 * Sends one text message to a recipient; the Task carries no success flag.
 */
namespace MideLix.Core.Helpers;

public interface ISmsHelper
{
    Task SendSms(string to, string msg);
}
