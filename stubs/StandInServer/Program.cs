// Stand-in server (see README, "Stand-ins") for what the API reaches over the network:
// - sign-in: the OpenID discovery document, its JWKS and a token endpoint that signs a JWT for the
//   subject, e-mail and roles asked for. There is no password check: sign-in is not rebuilt here.
// - mail: SendGrid's POST /v3/mail/send, answering 202 and printing each mail.
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text.Json;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;

var app = WebApplication.Create(args);
var key = new RsaSecurityKey(RSA.Create(2048)) { KeyId = "stand-in" };
string Issuer(HttpRequest request) => $"{request.Scheme}://{request.Host}";

app.MapGet("/.well-known/openid-configuration", (HttpRequest request) => Results.Json(new Dictionary<string, object>
{
    ["issuer"] = Issuer(request),
    ["jwks_uri"] = $"{Issuer(request)}/.well-known/jwks",
    ["token_endpoint"] = $"{Issuer(request)}/connect/token",
    ["id_token_signing_alg_values_supported"] = new[] { SecurityAlgorithms.RsaSha256 }
}));

app.MapGet("/.well-known/jwks", () =>
{
    var jwk = JsonWebKeyConverter.ConvertFromRSASecurityKey(key);
    return Results.Json(new { keys = new[] { new { kty = jwk.Kty, use = "sig", kid = jwk.Kid, alg = SecurityAlgorithms.RsaSha256, n = jwk.N, e = jwk.E } } });
});

// Form fields: sub (the user id), email, and role (once per role).
app.MapPost("/connect/token", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    var claims = new List<Claim> { new("sub", form["sub"].ToString()), new("email", form["email"].ToString()) };
    claims.AddRange(form["role"].Select(role => new Claim("role", role)));
    var token = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
    {
        Issuer = Issuer(request),
        Subject = new ClaimsIdentity(claims),
        Expires = DateTime.UtcNow.AddHours(1),
        SigningCredentials = new SigningCredentials(key, SecurityAlgorithms.RsaSha256)
    });
    return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = 3600 });
});

app.MapPost("/v3/mail/send", async (HttpRequest request) =>
{
    using var mail = await JsonDocument.ParseAsync(request.Body);
    var root = mail.RootElement;
    var to = root.GetProperty("personalizations").EnumerateArray()
        .SelectMany(p => p.GetProperty("to").EnumerateArray()).Select(t => t.GetProperty("email").GetString());
    var subject = root.TryGetProperty("subject", out var s) ? s.GetString() : null;
    var body = root.TryGetProperty("content", out var c) ? string.Join("\n", c.EnumerateArray().Select(part => part.GetProperty("value").GetString())) : null;
    Console.WriteLine($"MAIL to: {string.Join(", ", to)}\nMAIL subject: {subject}\nMAIL body: {body}");
    return Results.StatusCode(StatusCodes.Status202Accepted);
});

app.Run();
