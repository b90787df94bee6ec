// Stand-in for PayPalCheckoutSdk.Core (billing stand-in, see README): the environments only carry
// the credentials; nothing is sent anywhere.
namespace PayPalCheckoutSdk.Core
{
    public class PayPalEnvironment
    {
        public PayPalEnvironment(string clientId, string clientSecret)
        {
            ClientId = clientId;
            ClientSecret = clientSecret;
        }

        public string ClientId { get; }
        public string ClientSecret { get; }
    }

    public class SandboxEnvironment : PayPalEnvironment
    {
        public SandboxEnvironment(string clientId, string clientSecret) : base(clientId, clientSecret) { }
    }

    public class LiveEnvironment : PayPalEnvironment
    {
        public LiveEnvironment(string clientId, string clientSecret) : base(clientId, clientSecret) { }
    }

    /// <summary>
    /// Both constructors ignore their arguments; the SDK client takes its address and credentials
    /// from the environment.
    /// </summary>
    public class PayPalHttpClient : PayPalHttp.HttpClient
    {
        public PayPalHttpClient(PayPalEnvironment environment) { }

        public PayPalHttpClient(PayPalEnvironment environment, string refreshToken) { }
    }
}
