/*
 * OpenID Connect provider settings that Startup binds from the IdentityServerSettings
 * configuration section.
 */
namespace MideLix.Web.Infrastructure
{
    public class IdentityServerSettings
    {
        public string DiscoveryUrl { get; set; }
        public string ClientName { get; set; }
        public string ClientPassword { get; set; }
        public bool UseHttps { get; set; }

    }
}
