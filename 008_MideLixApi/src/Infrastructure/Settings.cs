/*
 * Holds application settings behind ISettings: identity-server address and client details, logging
 * config path, session and token timing, scopes, error e-mail recipients, CORS origins and policy
 * name, PayPal credentials with a sandbox switch, the site URL, the app name, and keys and a URL
 * for a further external API.
 */
using MideLix.Core.Common;

namespace MideLix.Api.Infrastructure
{
    public class Settings : ISettings
    {   
        #region Public Properties

        public string AuthorityUrl { get; set; }
        public string IdentityClientId { get; set; }
        public string IdentityClientName { get; set; }
        public string IdentityClientSecret { get; set; }
        public string Log4NetConfigFile { get; set; }
        public int SessionDurationMin { get; set; }
        public int TokenToleranceMs { get; set; }
        public string[] Scopes { get; set; }
        public string[] ErrorEmailList { get; set; }
        public string[] AllowedCorsSites { get; set; }

        // CORS
        public string CorsPolicyName { get; set; }

        // Paypal
        public string PayPalClientId { get; set; }
        /// <summary>
        /// Secrets such as this one and the identity client secret are held as plain strings.
        /// </summary>
        public string PayPalSecret { get; set; }
        public bool PayPalSandbox { get; set; }
        public string SiteUrl { get; set; }

        public string AppName { get; set; }

        // Quiubas
        public string QuiubasAPIKey { get; set; }
        public string QuiubasAPISecret { get; set; }
        public string QuiubasAuthorization { get; set; }
        public string QuiubasURL { get; set; }

        #endregion Public Properties
    }
}
