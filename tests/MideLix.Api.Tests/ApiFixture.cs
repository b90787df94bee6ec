/*
 * Starts the StandInServer process for sign-in and mail, drops the test database, then builds the
 * API through WebApplicationFactory with its connection string, authority and SendGrid host
 * pointed at that database and that process. Every line the process prints is appended to Mails,
 * and MailsTo picks the three-line MAIL blocks out of it. Client gets a signed token from the
 * token endpoint and sets it as the bearer header, and CreateUser goes through an admin Client.
 * InitializeAsync must finish before any helper runs, because Factory and the process are only set
 * there. ApiCollection gives every class in the collection this one shared instance.
 */
using System.Diagnostics;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Reflection;
using MideLix.Application.Dtos;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using MySqlConnector;

namespace MideLix.Api.Tests;

/// <summary>
/// The API as Program builds it, against a fresh MariaDB database (seeded at start by the API
/// itself) and the stand-in server of stubs/, whose printed mails are collected in Mails.
/// </summary>
public class ApiFixture : IAsyncLifetime
{
    public const string AdminId = "00000000-0000-0000-0000-000000000001";
    public const string AdminEmail = "admin@midelix.local";
    public const string ClientId = "00000000-0000-0000-0000-000000000002";
    public const string ClientEmail = "cliente@midelix.local";
    private const string StandInUrl = "http://127.0.0.1:5101";
    /// <summary>
    /// MIDELIX_TEST_DB replaces the server part of the connection; it names no database, because
    /// the fixture drops and appends its own.
    /// </summary>
    private static readonly string Database = Environment.GetEnvironmentVariable("MIDELIX_TEST_DB") ?? "Server=127.0.0.1;Port=3306;User=midelix;Password=midelix";
    private Process standIn;

    public WebApplicationFactory<Program> Factory { get; private set; }
    public List<string> Mails { get; } = new();

    public async Task InitializeAsync()
    {
        var root = AppContext.BaseDirectory[..AppContext.BaseDirectory.LastIndexOf("/tests/", StringComparison.Ordinal)];
        var configuration = typeof(ApiFixture).Assembly.GetCustomAttribute<AssemblyConfigurationAttribute>().Configuration;
        standIn = Process.Start(new ProcessStartInfo("dotnet", $"{root}/stubs/StandInServer/bin/{configuration}/net10.0/StandInServer.dll --urls {StandInUrl}")
        {
            RedirectStandardOutput = true
        });
        // The handler runs off the test thread for each printed line, so Mails is locked here and
        // in MailsTo.
        standIn.OutputDataReceived += (_, line) => { lock (Mails) Mails.Add(line.Data); };
        // Reading starts only after the handler is attached, so no early line is lost.
        standIn.BeginOutputReadLine();

        await using (var connection = new MySqlConnection(Database))
        {
            await connection.OpenAsync();
            // The drop must come before Factory is built, so that the API finds no database and
            // seeds a fresh one when it starts.
            await new MySqlCommand("DROP DATABASE IF EXISTS midelix_test", connection).ExecuteNonQueryAsync();
        }

        // The in-memory settings are added last, so they override the API's own configuration.
        Factory = new WebApplicationFactory<Program>().WithWebHostBuilder(builder =>
            builder.ConfigureAppConfiguration((_, config) => config.AddInMemoryCollection(new Dictionary<string, string>
            {
                ["ConnectionStrings:DefaultConnection"] = $"{Database};Database=midelix_test",
                ["Settings:AuthorityUrl"] = StandInUrl,
                ["SendGrid:Host"] = StandInUrl
            })));
        using var http = new HttpClient();
        // Waits at most 100 × 200 ms = 20 s for the discovery document, then goes on either way.
        for (var i = 0; i < 100 && !(await Reachable(http)); i++) await Task.Delay(200);
        // Creating a client starts the host, so startup, seeding and hosted services run here
        // rather than inside the first test.
        Factory.CreateClient().Dispose();
    }

    private static async Task<bool> Reachable(HttpClient http)
    {
        // A refused connection throws HttpRequestException, which counts as not up yet.
        try { return (await http.GetAsync($"{StandInUrl}/.well-known/openid-configuration")).IsSuccessStatusCode; }
        catch (HttpRequestException) { return false; }
    }

    /// <summary>
    /// A client with a bearer token from the sign-in stand-in for that user and roles.
    /// </summary>
    public async Task<HttpClient> Client(string userId = AdminId, string email = AdminEmail, params string[] roles)
    {
        using var http = new HttpClient();
        var form = new List<KeyValuePair<string, string>> { new("sub", userId), new("email", email) };
        // With no roles given the token carries only "Admin"; each role is sent as its own "role"
        // field, the way the token endpoint reads them.
        form.AddRange((roles.Length == 0 ? new[] { "Admin" } : roles).Select(role => new KeyValuePair<string, string>("role", role)));
        var token = await (await http.PostAsync($"{StandInUrl}/connect/token", new FormUrlEncodedContent(form))).Content.ReadFromJsonAsync<Token>();
        var client = Factory.CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.access_token);
        return client;
    }

    /// <summary>
    /// A user created through the API by the admin, as the API answers it by e-mail.
    /// </summary>
    public async Task<UserDto> CreateUser(string email, string role = "Cliente")
    {
        var admin = await Client();
        (await admin.PostAsJsonAsync("api/Users", new { correo = email, nombre = "Prueba", apellido = "Usuario", password = "Segura#2026", role })).EnsureSuccessStatusCode();
        // The created user is read back by e-mail rather than from the POST answer.
        return await admin.GetFromJsonAsync<UserDto>($"api/Users/email/{email}");
    }

    /// <summary>
    /// The mails the stand-in printed for that address (subject, body), waiting a little for the
    /// expected count to arrive.
    /// </summary>
    public async Task<List<(string Subject, string Body)>> MailsTo(string email, int expected = 1)
    {
        var mails = new List<(string Subject, string Body)>();
        // Polls up to 50 times, 100 ms apart (about 5 s), and stops once expected is reached. Each
        // pass rebuilds the list from all lines, so earlier mails to the address are included, and
        // fewer than expected are returned if no more arrive.
        for (var i = 0; i < 50 && mails.Count < expected; i++, await Task.Delay(100))
            lock (Mails)
                mails = Mails.Select((line, index) => (line, index)).Where(m => m.line == $"MAIL to: {email}")
                    .Select(m => (Mails[m.index + 1]["MAIL subject: ".Length..], Mails[m.index + 2]["MAIL body: ".Length..])).ToList();
        return mails;
    }

    public async Task DisposeAsync()
    {
        // The API is shut down before the process it calls is killed.
        await Factory.DisposeAsync();
        standIn.Kill();
    }

    /// <summary>
    /// The property name matches the JSON key access_token as it is.
    /// </summary>
    private record Token(string access_token);
}

/// <summary>
/// Classes marked [Collection(nameof(ApiCollection))] share one ApiFixture and don't run in
/// parallel with each other.
/// </summary>
[CollectionDefinition(nameof(ApiCollection))]
public class ApiCollection : ICollectionFixture<ApiFixture>
{
}
