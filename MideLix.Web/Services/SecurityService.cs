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
            IdentityServerSettings identityServerSettingsAux = Settings._httpContext.HttpContext.RequestServices.GetService(typeof(IdentityServerSettings)) as IdentityServerSettings;
            using HttpClient client = new HttpClient();
            DiscoveryDocumentResponse discoveryDocumentResponse = await client.GetDiscoveryDocumentAsync(identityServerSettingsAux.DiscoveryUrl);
            TokenResponse tokenResponseAux = await client.RequestRefreshTokenAsync(new RefreshTokenRequest
            {
                ClientId = identityServerSettingsAux.ClientName,
                ClientSecret = identityServerSettingsAux.ClientPassword,
                Address = discoveryDocumentResponse.TokenEndpoint,
                RefreshToken = authenticationInfo.Properties.GetTokenValue(StringConstant.RefreshToken)
            });

            if (!tokenResponseAux.IsError)
            {
                authenticationInfo.Properties.UpdateTokenValue(StringConstant.RefreshToken, tokenResponseAux.RefreshToken);
                authenticationInfo.Properties.UpdateTokenValue(StringConstant.AccessToken, tokenResponseAux.AccessToken);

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
            return authenticationInfo.Properties.ExpiresUtc > System.TimeZoneInfo.ConvertTimeToUtc(System.DateTime.Now).Add(System.TimeSpan.FromMilliseconds(System.Math.Abs(Settings.TokenToleranceMs)));
        }
    }
}
