/*
 * Plain holder for the "Settings" configuration section. Startup binds it once and registers that
 * instance as the singleton ISettings, so later configuration changes do not reach it.
 * PaymentController reads the PayPal and site URL keys of the same section directly from
 * configuration.
 */
using MideLix.Core.Common;
using Microsoft.Extensions.Configuration;

namespace MideLix.Web.Infrastructure
{
    public class Settings : ISettings
    {
        #region appSettings
        public string AuthorityUrl { get; set; }
        public string IdentityClientId { get; set; }
        public string IdentityClientName { get; set; }
        public string IdentityClientSecret { get; set; }

        public string Log4NetConfigFile { get; set; }
        public string AExpressApiUrl { get; set; }
        public int SessionDurationMin { get; set; }
        public int TokenToleranceMs { get; set; }
        public string[] Scopes { get; set; }
        public string[] ErrorEmailList { get; set; }
        public string GoogleMapsKey { get; set; }
        public string PayPalClientId { get; set; }
        public string PayPalSecret { get; set; }
        public string SiteUrl { get; set; }

        public string AppName { get; set; }
        public string QuiubasAPIKey { get; set; }
        public string QuiubasAPISecret { get; set; }
        public string QuiubasAuthorization { get; set; }
        public string QuiubasURL { get; set; }
        #endregion
    }
}
