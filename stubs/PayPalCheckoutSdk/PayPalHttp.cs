// Stand-in for the PayPal SDK's HTTP layer (billing stand-in, see README): no network; each request
// is carried out against the in-memory order store of PayPalCheckoutSdk.Orders.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PayPalHttp
{
    public abstract class HttpRequest
    {
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>();

        internal abstract object Send();
    }

    public class HttpResponse
    {
        private readonly object result;

        internal HttpResponse(object result) => this.result = result;

        public T Result<T>() => (T)result;
    }

    public class HttpClient
    {
        public Task<HttpResponse> Execute<T>(T request) where T : HttpRequest => Task.FromResult(new HttpResponse(request.Send()));
    }

    public class HttpException : Exception
    {
        public HttpException(string message) : base(message) { }
    }
}
