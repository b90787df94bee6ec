/*
 * Holds the configuration values exposed through ISettings: identity client details, session and
 * token timing, CORS, payment, messaging-service and site settings, plus a generated default
 * password.
 */
using MideLix.Core.Common;

namespace MideLix.Api.Infrastructure
{
    public class Settings : ISettings
    {
        public string AuthorityUrl { get; set; }
        public string IdentityClientId { get; set; }
        public string IdentityClientName { get; set; }
        public string IdentityClientSecret { get; set; }
        public string Log4NetConfigFile { get; set; }
        public int SessionDurationMin { get; set; }
        public int TokenToleranceMs { get; set; }
        /// <summary>
        /// Arrays stay null until assigned, so readers of Scopes, ErrorEmailList or
        /// AllowedCorsSites may get null rather than an empty array.
        /// </summary>
        public string[] Scopes { get; set; }
        public string[] ErrorEmailList { get; set; }
        public string[] AllowedCorsSites { get; set; }
        public string CorsPolicyName { get; set; }
        public string PayPalClientId { get; set; }
        public string PayPalSecret { get; set; }
        public bool PayPalSandbox { get; set; }
        public string SiteUrl { get; set; }
        public string AppName { get; set; }
        public string QuiubasAPIKey { get; set; }
        public string QuiubasAPISecret { get; set; }
        public string QuiubasAuthorization { get; set; }
        public string QuiubasURL { get; set; }
        public bool IdentityRequireHttpsMetadata { get; set; }
        /// <summary>
        /// A new random password on every read, so no one can derive it; the password-only update
        /// sets it and mails it to the user.
        /// </summary>
        public string DefaultPassword { get => $"Change_Me@{System.DateTime.Now.Year}-{System.Security.Cryptography.RandomNumberGenerator.GetHexString(12)}"; }
    }
}
