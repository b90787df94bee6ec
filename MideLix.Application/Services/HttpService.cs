/*
 * Sends a JSON request carrying a bearer token and returns the response body deserialized as T.
 * Each call creates its own HttpClient, gets an access token through GetToken, builds the request
 * from the token service's ApiUrl, then deserializes a success response or throws.
 */
using MideLix.Application.Interfaces.Services;
using IdentityModel.Client;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using HttpMethod = MideLix.Application.Interfaces.Services.HttpMethod;

namespace MideLix.Application.Services
{
    public class HttpService<T,TW> : IHttpService<T,TW>
    {
        /// <summary>
        /// Supplies both the access token and the base address used by Send.
        /// </summary>
        private readonly ITokenService tokenService;

        public HttpService(ITokenService tokenService)
        {
            this.tokenService = tokenService;
        }
        public async Task<T> Send(string url, HttpMethod method, TW data)
        {
            using (var client = new HttpClient())
            {
                // A fresh token is requested on every call, before the request is built.
                var token = await GetToken();
                client.SetBearerToken(token);
               
                // The address is the token service's ApiUrl, then "api/$", then the given url.
                // The method and the data, as JSON, go as the caller gives them.
                var request = new HttpRequestMessage(new System.Net.Http.HttpMethod(method.ToString().ToUpperInvariant()), tokenService.ApiUrl + "api/$" + url);
                // With null data no body is sent, so for example a GET carries only headers.
                if (data != null) request.Content = new StringContent(JsonConvert.SerializeObject(data), System.Text.Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.SendAsync(request);

                // Any non-success status raises a generic Exception that carries neither status
                // nor body.
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                }
                else
                    throw new Exception("unable to get content");

            }
            
        }

        /// <summary>
        /// Requests the "aexpressapi.read" scope and hands back only the access token string.
        /// </summary>
        private async Task<string> GetToken()
        {
            var response = await tokenService.GetToken("aexpressapi.read");
            return response.AccessToken;
        }
    }
}
