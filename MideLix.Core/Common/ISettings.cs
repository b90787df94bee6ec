/*
 * Settings contract for the app name, the site URL, the error email recipients, the PayPal client
 * credentials and the Quiubas-prefixed API values, all as read-write properties.
 */
namespace MideLix.Core.Common;

public interface ISettings
{
    public string AppName { get; set; }
    public string[] ErrorEmailList { get; set; }
    public string PayPalClientId { get; set; }
    public string PayPalSecret { get; set; }
    public string SiteUrl { get; set; }

    // Quiubas values
    public string QuiubasAPIKey { get; set; }
    public string QuiubasAPISecret { get; set; }
    public string QuiubasAuthorization { get; set; }
    public string QuiubasURL { get; set; }
}
