/*
 * Integration tests call the user and role endpoints through the shared ApiFixture as either the
 * admin or a Cliente. They check results over HTTP and also directly through Identity's
 * UserManager. Mails the API sends are read back with MailsTo, which lets the tests pull
 * confirmation links and generated passwords out of message bodies. One test takes a single
 * account through delete, activate, lock, unblock, confirm and password change in that order.
 */
using System.Net;
using System.Net.Http.Json;
using MideLix.Application.Dtos;
using MideLix.Application.Models;
using MideLix.Core.Entities;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.DependencyInjection;

namespace MideLix.Api.Tests;

[Collection(nameof(ApiCollection))]
public class UsersTests
{
    private readonly ApiFixture api;

    public UsersTests(ApiFixture api) => this.api = api;

    [Fact]
    public async Task A_created_user_is_found_by_id_and_email_with_its_role_and_gets_the_confirmation_link()
    {
        var admin = await api.Client();

        var created = await admin.PostAsJsonAsync("api/Users", new { correo = "ana@midelix.local", nombre = "Ana", apellido = "López", password = "Segura#2026", role = "Cliente" });
        var byEmail = await admin.GetFromJsonAsync<UserDto>("api/Users/email/ana@midelix.local");
        var byId = await admin.GetFromJsonAsync<UserDto>($"api/Users/{byEmail.Id}");
        // Awaited after the create call that sends the mail; Single() requires exactly one mail to
        // this address.
        var mails = await api.MailsTo("ana@midelix.local");

        Assert.Equal(HttpStatusCode.OK, created.StatusCode);
        Assert.Equal(("Ana", "López", "Cliente", false), (byId.Nombre, byId.Apellido, byId.Role, byId.IsConfirmed));
        Assert.Equal(byId.Id, byEmail.Id);
        Assert.Equal("Confirmacion de correo", mails.Single().Subject);
        Assert.Contains($"/Account/ConfirmEmail?userId={byId.Id}&code=", mails.Single().Body);
    }

    [Fact]
    public async Task The_profile_is_updated_and_a_password_only_update_sets_and_mails_a_new_random_password()
    {
        var user = await api.CreateUser("bruno@midelix.local");
        var admin = await api.Client();

        // This PUT also changes the email, so every later call and mail lookup uses the new
        // address.
        await admin.PutAsJsonAsync($"api/Users/{user.Id}", new { id = user.Id, correo = "bruno.diaz@midelix.local", nombre = "Bruno", apellido = "Díaz", company = "ACME", phoneNumber = "5550100", viewType = 1 });
        var updated = await admin.GetFromJsonAsync<UserDto>($"api/Users/{user.Id}");
        // Two password-only updates in a row each mail a password, and waiting for two mails to
        // the new address collects both of them.
        await admin.PutAsJsonAsync($"api/Users/{user.Id}", new { id = user.Id, correo = "bruno.diaz@midelix.local", nombre = "Bruno", apellido = "Díaz", onlyPassword = true });
        await admin.PutAsJsonAsync($"api/Users/{user.Id}", new { id = user.Id, correo = "bruno.diaz@midelix.local", nombre = "Bruno", apellido = "Díaz", onlyPassword = true });
        var mails = await api.MailsTo("bruno.diaz@midelix.local", 2);
        // Takes the text between <strong> and the space before </strong>, where the body places
        // the password. Different values show that each update draws a new password.
        var passwords = mails.Select(m => System.Text.RegularExpressions.Regex.Match(m.Body, "<strong>(.+?) </strong>").Groups[1].Value).ToList();

        Assert.Equal(("Bruno", "Díaz", "ACME", "5550100", 1), (updated.Nombre, updated.Apellido, updated.Company, updated.PhoneNumber, updated.ViewType));
        Assert.Equal("Tu contraseña ha sido actualizada", mails[1].Subject);
        Assert.Contains("Hola, Bruno Díaz.", mails[1].Body);
        Assert.NotEqual(passwords[0], passwords[1]);
        Assert.True(await PasswordIs(user.Id, passwords[1]));
        using var scope = api.Factory.Services.CreateScope();
        // A lookup by the new email in a fresh scope shows the address change reached Identity's
        // store, not only the DTO.
        Assert.Equal(user.Id, (await scope.ServiceProvider.GetRequiredService<UserManager<User>>().FindByEmailAsync("bruno.diaz@midelix.local"))?.Id);
    }

    [Fact]
    public async Task A_client_changes_only_its_own_account_and_no_account_state()
    {
        var other = await api.CreateUser("dario@midelix.local");
        var self = await api.CreateUser("eva@midelix.local");
        var client = await api.Client(self.Id.ToString(), self.Correo, "Cliente");

        var own = await client.PostAsJsonAsync($"api/Users/{self.Id}/Password", new { password = "Propia#2026" });
        // Each call targets the other user and must return 403. The checks below show that its
        // password and name stayed as they were.
        var refused = new[]
        {
            await client.PostAsJsonAsync($"api/Users/{other.Id}/Password", new { password = "Ajena#2026" }),
            await client.PutAsJsonAsync($"api/Users/{other.Id}", new { id = other.Id, correo = other.Correo, nombre = "Otro", apellido = "Nombre", onlyPassword = true }),
            await client.DeleteAsync($"api/Users/{other.Id}"),
            await client.PutAsync($"api/Users/Activate/{other.Id}", null),
            await client.PutAsync($"api/Users/Unblock/{other.Id}", null)
        };

        Assert.Equal(HttpStatusCode.OK, own.StatusCode);
        Assert.All(refused, response => Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode));
        Assert.True(await PasswordIs(self.Id, "Propia#2026"));
        Assert.True(await PasswordIs(other.Id, "Segura#2026"));
        Assert.Equal("Prueba", (await (await api.Client()).GetFromJsonAsync<UserDto>($"api/Users/{other.Id}")).Nombre);
    }

    [Fact]
    public async Task A_user_is_deleted_activated_unblocked_confirmed_and_given_a_password()
    {
        var user = await api.CreateUser("carmen@midelix.local");
        var admin = await api.Client();

        // Deleting leaves the account readable with Deleted set, which is what lets the later
        // calls restore it.
        await admin.DeleteAsync($"api/Users/{user.Id}");
        var deleted = await admin.GetFromJsonAsync<UserDto>($"api/Users/{user.Id}");
        await admin.PutAsync($"api/Users/Activate/{user.Id}", null);
        // The lockout is set directly through UserManager in its own scope, and that scope is
        // disposed before the API reads the user back.
        using (var scope = api.Factory.Services.CreateScope())
        {
            var users = scope.ServiceProvider.GetRequiredService<UserManager<User>>();
            await users.SetLockoutEndDateAsync(await users.FindByIdAsync(user.Id.ToString()), DateTimeOffset.UtcNow.AddDays(1));
        }
        var locked = await admin.GetFromJsonAsync<UserDto>($"api/Users/{user.Id}");
        await admin.PutAsync($"api/Users/Unblock/{user.Id}", null);
        await admin.PutAsync($"api/Users/Confirm/{user.Id}", null);
        // Read after confirming and before the password calls, so a changed stamp at the end comes
        // from setting the password.
        var stamp = await Stamp(user.Id);
        await admin.PostAsJsonAsync($"api/Users/{user.Id}/Password", new { password = "Nueva#2026" });
        // A short all-lowercase password gets 400, and the later check shows that the previous
        // password still holds.
        var weak = await admin.PostAsJsonAsync($"api/Users/{user.Id}/Password", new { password = "debil" });
        var final = await admin.GetFromJsonAsync<UserDto>($"api/Users/{user.Id}");

        Assert.True(deleted.Deleted);
        Assert.NotNull(locked.LockDateTime);
        Assert.Equal((false, (DateTimeOffset?)null, true), (final.Deleted, final.LockDateTime, final.IsConfirmed));
        Assert.True(await PasswordIs(user.Id, "Nueva#2026"));
        Assert.NotEqual(stamp, await Stamp(user.Id));
        Assert.Equal(HttpStatusCode.BadRequest, weak.StatusCode);
    }

    [Fact]
    public async Task A_verification_token_is_issued_for_a_known_email_and_refused_for_an_empty_one()
    {
        var client = await api.Client(ApiFixture.ClientId, ApiFixture.ClientEmail, "Cliente");

        var token = await (await client.PostAsJsonAsync("api/Users/GetSmsToken", new { email = ApiFixture.ClientEmail })).Content.ReadFromJsonAsync<UserSmsToken>();
        var empty = await client.PostAsJsonAsync("api/Users/GetSmsToken", new { email = "" });

        Assert.Matches("^[0-9]{6}$", token.token);
        using var scope = api.Factory.Services.CreateScope();
        var users = scope.ServiceProvider.GetRequiredService<UserManager<User>>();
        // The code is checked with the phone token provider for the same user, so Identity itself
        // accepts what the endpoint returned.
        Assert.True(await users.VerifyTwoFactorTokenAsync(await users.FindByIdAsync(ApiFixture.ClientId), TokenOptions.DefaultPhoneProvider, token.token));
        Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
    }

    [Fact]
    public async Task Roles_are_listed_a_bad_user_gets_400_and_a_list_without_admin_gets_403()
    {
        var admin = await api.Client();
        var cliente = await api.Client(ApiFixture.ClientId, ApiFixture.ClientEmail, "Cliente");

        var roles = await admin.GetFromJsonAsync<List<RoleDto>>("api/Roles");
        var invalid = await admin.PostAsJsonAsync("api/Users", new { correo = "sin-arroba", nombre = "Al", apellido = "López", password = "Segura#2026", role = "Cliente" });

        // Names are sorted before comparing, so the endpoint's order doesn't matter, but exactly
        // these two roles must exist.
        Assert.Equal(new[] { "Admin", "Cliente" }, roles.Select(r => r.Name).Order());
        Assert.Equal(HttpStatusCode.BadRequest, invalid.StatusCode);
        // Both messages come back as a JSON string array, name before email: Al has two characters
        // and sin-arroba has no @.
        Assert.Equal(new[] { "El campo Nombre debe tener al menos 3 caracteres.", "El campo Correo no es un correo electrónico válido." }, await invalid.Content.ReadFromJsonAsync<string[]>());
        Assert.Equal(HttpStatusCode.Forbidden, (await cliente.GetAsync("api/Users")).StatusCode);
        Assert.Contains(await admin.GetFromJsonAsync<List<UserDto>>("api/Users"), u => u.Correo == ApiFixture.AdminEmail && u.Role == "Admin");
    }

    /// <summary>
    /// Returns the stored SecurityStamp, which Identity renews on a password change, so two reads
    /// show whether one happened.
    /// </summary>
    private async Task<string> Stamp(Guid userId)
    {
        using var scope = api.Factory.Services.CreateScope();
        return (await scope.ServiceProvider.GetRequiredService<UserManager<User>>().FindByIdAsync(userId.ToString())).SecurityStamp;
    }

    /// <summary>
    /// Checks a password against the stored hash. Each helper call opens and disposes its own scope
    /// because UserManager is a scoped service.
    /// </summary>
    private async Task<bool> PasswordIs(Guid userId, string password)
    {
        using var scope = api.Factory.Services.CreateScope();
        var users = scope.ServiceProvider.GetRequiredService<UserManager<User>>();
        return await users.CheckPasswordAsync(await users.FindByIdAsync(userId.ToString()), password);
    }
}
