/*
 * Fetches a token from the configured API with a GET to ApiUrl with "security" appended. It
 * returns the response body on 200 OK and DefaultConstant.Empty for any other status.
 */
using MideLix.Application.Interfaces.Services;
using MideLix.Core.Common;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace MideLix.Application.Services
{
    public class TokenService : ITokenService
    {
        public string ApiUrl { get; set; }
        public async Task<string> GetToken()
        {
            using HttpClient client = new HttpClient();
            using var response = await client.GetAsync(ApiUrl + "security");

            return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadAsStringAsync() : DefaultConstant.Empty;
        }
    }
}
