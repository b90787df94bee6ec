/*
 * Renews the OpenID Connect session tokens and checks whether the current session is still valid.
 * RefreshToken finds the token endpoint through the provider's discovery document and trades the
 * stored refresh token for new tokens. It writes those tokens and new times into the
 * authentication properties and signs the cookie session in again, returning null if the provider
 * reports an error. IsValidToken checks the stored expiry against the current time plus a
 * tolerance.
 */
using MideLix.Application.Interfaces.Services;
using MideLix.Core.Common;
using IdentityModel.Client;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authentication.OpenIdConnect;
using Microsoft.AspNetCore.Http;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using IdentityServerSettings = MideLix.Web.Infrastructure.IdentityServerSettings;

namespace MideLix.Web.Services
{
    public class SecurityService : ISecurityService
    {
        public async Task<AuthenticateResult> RefreshToken(AuthenticateResult authenticationInfo)
        {
            // The settings and the HttpContext come through the static Settings._httpContext
            // accessor, so this needs a request in progress.
            IdentityServerSettings identityServerSettings = Settings._httpContext.HttpContext.RequestServices.GetService(typeof(IdentityServerSettings)) as IdentityServerSettings;
            using HttpClient client = new HttpClient();
            DiscoveryDocumentResponse discoveryDocumentResponse = await client.GetDiscoveryDocumentAsync(identityServerSettings.DiscoveryUrl);
            TokenResponse tokenResponse = await client.RequestRefreshTokenAsync(new RefreshTokenRequest
            {
                ClientId = identityServerSettings.ClientName,
                ClientSecret = identityServerSettings.ClientPassword,
                Address = discoveryDocumentResponse.TokenEndpoint,
                RefreshToken = authenticationInfo.Properties.GetTokenValue(StringConstant.RefreshToken)
            });

            if (!tokenResponse.IsError)
            {
                // Both tokens are replaced, so a refresh token rotated by the provider is the one
                // used next time.
                authenticationInfo.Properties.UpdateTokenValue(StringConstant.RefreshToken, tokenResponse.RefreshToken);
                authenticationInfo.Properties.UpdateTokenValue(StringConstant.AccessToken, tokenResponse.AccessToken);

                // The new expiry is the current UTC time plus AccessTokenDuration seconds; a
                // duration of 3600 gives one hour from this moment.
                authenticationInfo.Properties.ExpiresUtc = System.TimeZoneInfo.ConvertTimeToUtc(System.DateTime.Now).Add(System.TimeSpan.FromSeconds(ISecurityService.EncryptRefreshToken.AccessTokenDuration));
                authenticationInfo.Properties.IssuedUtc = System.TimeZoneInfo.ConvertTimeToUtc(System.DateTime.Now);

                // The session is signed in again with the renewed tokens, and that session is returned.
                await Settings._httpContext.HttpContext.SignInAsync(CookieAuthenticationDefaults.AuthenticationScheme, authenticationInfo.Principal, authenticationInfo.Properties);

                return AuthenticateResult.Success(new AuthenticationTicket(authenticationInfo.Principal, authenticationInfo.Properties, CookieAuthenticationDefaults.AuthenticationScheme));
            }
            return null;
        }

        public bool IsValidToken(AuthenticateResult authenticationInfo)
        {
            // A token counts as valid only if its expiry lies beyond now plus the tolerance.
            // Math.Abs makes a configured -5000 act as 5000, so a token with 3 seconds left counts
            // as expired. A null ExpiresUtc makes the comparison false.
            return authenticationInfo.Properties.ExpiresUtc > System.TimeZoneInfo.ConvertTimeToUtc(System.DateTime.Now).Add(System.TimeSpan.FromMilliseconds(System.Math.Abs(Settings.TokenToleranceMs)));
        }
    }
}
