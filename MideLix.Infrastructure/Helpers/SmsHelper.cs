/*
 * Sends a text message by posting JSON with the fields to and msg to {Url}/sms, using HTTP Basic
 * authentication built from ApiKey and ApiSecret. Those three properties must be set before
 * SendSms is called. A non-success status throws HttpRequestException to the caller. Each call
 * uses a fresh client from the factory and disposes it afterwards.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using MideLix.Core.Helpers;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
namespace MideLix.Infrastructure.Helpers;

public class SmsHelper : ISmsHelper
{
    private readonly ILogger<SmsHelper> logger;
    private readonly IHttpClientFactory _httpClientFactory;


    public SmsHelper(ILogger<SmsHelper> logger, IHttpClientFactory httpClientFactory)
    {
        this.logger = logger;
        _httpClientFactory = httpClientFactory;
    }
    public string ApiKey{get;set;}

    public string ApiSecret {get;set;}
    public string Url {get;set;}
    public async Task SendSms(string to, string msg)
    {
        var client = _httpClientFactory.CreateClient();
        try
        {
            // Basic credentials are "key:secret" in UTF-8, base64-encoded; for example, key a and
            // secret b give YTpi.
            var byteArray = Encoding.UTF8.GetBytes($"{ApiKey}:{ApiSecret}");
            var base64 = Convert.ToBase64String(byteArray);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", base64);
            var jsonRequest = new { to, msg };
            var jsonContent = new StringContent(JsonConvert.SerializeObject(jsonRequest), Encoding.UTF8, "application/json");
            (await client.PostAsync($"{Url}/sms", jsonContent)).EnsureSuccessStatusCode();
        }
        finally
        {
            if (client is not null)
                client.Dispose();
        }
    }
}
