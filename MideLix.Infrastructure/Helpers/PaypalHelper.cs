/*
 * Creates PayPal SDK environments and HTTP clients, choosing the sandbox or live environment from
 * a flag. It also serializes any data-contract object to indented UTF-8 JSON text. Both client
 * overloads build their environment through environment(); the second also passes a refresh token.
 */
using PayPalCheckoutSdk.Core;
using PayPalHttp;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace MideLix.Infrastructure.Helpers;

public class PaypalHelper

{
        public static PayPalEnvironment environment(string clientId, string clientSecret, bool sandbox)
        {
            if (sandbox)
                return new SandboxEnvironment(clientId, clientSecret);
            return new LiveEnvironment(clientId, clientSecret);
        }

        public static PayPalHttp.HttpClient client(string clientId, string clientSecret, bool sandbox) {
            return new PayPalHttpClient(environment(clientId, clientSecret, sandbox));
        }

        public static PayPalHttp.HttpClient client(string clientId, string clientSecret, string refreshToken, bool sandbox) {
            return new PayPalHttpClient(environment(clientId, clientSecret, sandbox),refreshToken);
        }

    public static string ObjectToJSONString(object serializableObject)
    {
        MemoryStream memoryStream = new MemoryStream();

        var writer = JsonReaderWriterFactory.CreateJsonWriter(memoryStream, Encoding.UTF8, true, true, "  ");

        // UseSimpleDictionaryFormat writes dictionaries as JSON objects rather than key/value
        // arrays. The runtime type is used, so members of derived types are included.
        var ser = new DataContractJsonSerializer(serializableObject.GetType(), new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true });

        ser.WriteObject(writer, serializableObject);
        // Rewinding is needed because after writing the stream sits at its end, and ReadToEnd
        // would read nothing.
        memoryStream.Position = 0;
        StreamReader sr = new StreamReader(memoryStream);
        return sr.ReadToEnd();
    }
}
