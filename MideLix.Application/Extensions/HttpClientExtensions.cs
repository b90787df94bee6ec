/*
 * Wraps HttpClient GET and POST calls so that failures come back as notifications inside a
 * ResponseMessage instead of as exceptions, and fetches a refreshed OAuth token with the
 * IdentityModel client. GetData and PostData take the same path: send the request, record the
 * status code, read the body as text, then on a success status deserialize it with Newtonsoft.Json
 * into Result, or else log it and add a notification. The token helper first reads the authority's
 * discovery document, then posts a refresh_token grant to the token endpoint that document names.
 */
using MideLix.Application.Common;
using IdentityModel.Client;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace MideLix.Application.Extensions
{
    public static class HttpClientExtensions
    {
        /// <summary>
        /// On a non-success status Result stays default and the body text becomes the notification
        /// message. For example, a 404 with body "not found" gives StatusCode 404, a null Result
        /// for a reference T, and one notification titled "unable to get content".
        /// </summary>
        public static async Task<ResponseMessage<T>> GetData<T>(this HttpClient client, string url, ILogger logger)
        {
            var resultMessage = new ResponseMessage<T>
            {
                Result = default(T),
                Notifications = new List<Notifications>()
            };

            try
            {
                // Any exception from sending, reading or deserializing lands in the catch.
                // StatusCode then keeps what was set before the exception, or its default if the
                // send itself failed.
                var resultString = await client.GetAsync(url);
                resultMessage.StatusCode = resultString.StatusCode;
                var responseText = await resultString.Content.ReadAsStringAsync();

                if (resultString.IsSuccessStatusCode)
                {
                    resultMessage.Result = JsonConvert.DeserializeObject<T>(responseText!);
                    return resultMessage;
                }
                else
                {
                    logger.LogError(new Exception(responseText), $"Error Getting Data from API {url}");
                    var notification = new Notifications();
                    notification.Title = "unable to get content";
                    notification.Message = responseText;
                    resultMessage.Notifications.Add(notification);
                }
            }
            catch (Exception ex)
            {
                // The caller gets only a generic message; the exception detail goes to the log
                // alone.
                logger.LogError(ex, $"Error Getting Data from API {url}");
                var notification = new Notifications();
                notification.Title = "Web API Error";
                notification.Message = "Error from API, Review Logs";
                resultMessage.Notifications.Add(notification);
            }

            return resultMessage;
        }

        /// <summary>
        /// Same flow as GetData, but with a POST of content that the caller builds, including its
        /// media type.
        /// </summary>
        public static async Task<ResponseMessage<T>> PostData<T>(this HttpClient client, string url, StringContent content, ILogger logger)
        {
            var resultMessage = new ResponseMessage<T>
            {
                Result = default(T),
                Notifications = new List<Notifications>()
            };

            try
            {
                var resultString = await client.PostAsync(url, content);
                resultMessage.StatusCode = resultString.StatusCode;
                var responseText = await resultString.Content.ReadAsStringAsync();

                if (resultString.IsSuccessStatusCode)
                {
                    resultMessage.Result = JsonConvert.DeserializeObject<T>(responseText!);
                    return resultMessage;
                }
                else
                {
                    logger.LogError(new Exception(responseText), $"Error Posting Data to API {url}");
                    var notification = new Notifications();
                    notification.Title = "unable to Post content";
                    notification.Message = responseText;
                    resultMessage.Notifications.Add(notification);
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"Error Posting Data to API {url}");
                var notification = new Notifications();
                notification.Title = "Web API Error";
                notification.Message = "Error from API, Review Logs";
                resultMessage.Notifications.Add(notification);
            }

            return resultMessage;
        }

        /// <summary>
        /// Throws if discovery fails, but returns a failed refresh as a TokenResponse, so the
        /// caller must check its IsError.
        /// </summary>
        public static async Task<TokenResponse> GetRefreshTokenAsync(this HttpClient client, string authority, string clientId, string secret, string refreshToken, bool requireHttps)
        {
            // With requireHttps false, the discovery request also accepts an authority served over
            // plain http.
            var disco = await client.GetDiscoveryDocumentAsync(new DiscoveryDocumentRequest { Address = authority, Policy = { RequireHttps = requireHttps } });
            if (disco.IsError)
            {
                throw new Exception(disco.Error);
            }

            var tokenResponse = await client.RequestRefreshTokenAsync(new RefreshTokenRequest
            {
                Address = disco.TokenEndpoint,

                ClientId = clientId,
                ClientSecret = secret,
                RefreshToken = refreshToken,
                GrantType = "refresh_token"
            });

            return tokenResponse;
        }
    }
}
