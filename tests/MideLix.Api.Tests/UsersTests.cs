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
        var mails = await api.MailsTo("ana@midelix.local");

        Assert.Equal(HttpStatusCode.OK, created.StatusCode);
        Assert.Equal(("Ana", "López", "Cliente", false), (byId.Nombre, byId.Apellido, byId.Role, byId.IsConfirmed));
        Assert.Equal(byId.Id, byEmail.Id);
        Assert.Equal("Confirmacion de correo", mails.Single().Subject);
        Assert.Contains($"/Account/ConfirmEmail?userId={byId.Id}&code=", mails.Single().Body);
    }

    [Fact]
    public async Task The_profile_is_updated_and_a_password_only_update_sets_and_mails_the_default_password()
    {
        var user = await api.CreateUser("bruno@midelix.local");
        var admin = await api.Client();

        await admin.PutAsJsonAsync($"api/Users/{user.Id}", new { id = user.Id, correo = "bruno@midelix.local", nombre = "Bruno", apellido = "Díaz", company = "ACME", phoneNumber = "5550100", viewType = 1 });
        var updated = await admin.GetFromJsonAsync<UserDto>($"api/Users/{user.Id}");
        await admin.PutAsJsonAsync($"api/Users/{user.Id}", new { id = user.Id, correo = "bruno@midelix.local", nombre = "Bruno", apellido = "Díaz", onlyPassword = true });
        var mail = (await api.MailsTo("bruno@midelix.local", 2)).Last();

        Assert.Equal(("Bruno", "Díaz", "ACME", "5550100", 1), (updated.Nombre, updated.Apellido, updated.Company, updated.PhoneNumber, updated.ViewType));
        Assert.Equal("Tu contraseña ha sido actualizada", mail.Subject);
        Assert.Contains($"<strong>CHANGE_ME@{DateTime.Now.Year} </strong>", mail.Body);
        Assert.Contains("Hola, Bruno Díaz.", mail.Body);
        Assert.True(await PasswordIs(user.Id, $"CHANGE_ME@{DateTime.Now.Year}"));
    }

    [Fact]
    public async Task A_user_is_deleted_activated_unblocked_confirmed_and_given_a_password()
    {
        var user = await api.CreateUser("carmen@midelix.local");
        var admin = await api.Client();

        await admin.DeleteAsync($"api/Users/{user.Id}");
        var deleted = await admin.GetFromJsonAsync<UserDto>($"api/Users/{user.Id}");
        await admin.PutAsync($"api/Users/Activate/{user.Id}", null);
        using (var scope = api.Factory.Services.CreateScope())
        {
            var users = scope.ServiceProvider.GetRequiredService<UserManager<User>>();
            await users.SetLockoutEndDateAsync(await users.FindByIdAsync(user.Id.ToString()), DateTimeOffset.UtcNow.AddDays(1));
        }
        var locked = await admin.GetFromJsonAsync<UserDto>($"api/Users/{user.Id}");
        await admin.PutAsync($"api/Users/Unblock/{user.Id}", null);
        await admin.PutAsync($"api/Users/Confirm/{user.Id}", null);
        await admin.PostAsJsonAsync($"api/Users/{user.Id}/Password", new { password = "Nueva#2026" });
        var final = await admin.GetFromJsonAsync<UserDto>($"api/Users/{user.Id}");

        Assert.True(deleted.Deleted);
        Assert.NotNull(locked.LockDateTime);
        Assert.Equal((false, (DateTimeOffset?)null, true), (final.Deleted, final.LockDateTime, final.IsConfirmed));
        Assert.True(await PasswordIs(user.Id, "Nueva#2026"));
    }

    [Fact]
    public async Task A_verification_token_is_issued_for_a_known_email_and_refused_for_an_empty_one()
    {
        var client = await api.Client(ApiFixture.ClientId, ApiFixture.ClientEmail, "Cliente");

        var token = await (await client.PostAsJsonAsync("api/Users/GetSmsToken", new { email = ApiFixture.ClientEmail })).Content.ReadFromJsonAsync<UserSmsToken>();
        var empty = await client.PostAsJsonAsync("api/Users/GetSmsToken", new { email = "" });

        Assert.Matches("^[A-Z0-9]{5}-[A-Z0-9]{5}$", token.token);
        Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
    }

    [Fact]
    public async Task Roles_are_listed_a_bad_user_gets_400_and_a_list_without_admin_gets_403()
    {
        var admin = await api.Client();
        var cliente = await api.Client(ApiFixture.ClientId, ApiFixture.ClientEmail, "Cliente");

        var roles = await admin.GetFromJsonAsync<List<RoleDto>>("api/Roles");
        var invalid = await admin.PostAsJsonAsync("api/Users", new { correo = "sin-arroba", nombre = "Al", apellido = "López", password = "Segura#2026", role = "Cliente" });

        Assert.Equal(new[] { "Admin", "Cliente" }, roles.Select(r => r.Name).Order());
        Assert.Equal(HttpStatusCode.BadRequest, invalid.StatusCode);
        Assert.Equal(new[] { "El campo Nombre debe tener al menos 3 caracteres.", "El campo Correo no es un correo electrónico válido." }, await invalid.Content.ReadFromJsonAsync<string[]>());
        Assert.Equal(HttpStatusCode.Forbidden, (await cliente.GetAsync("api/Users")).StatusCode);
        Assert.Contains(await admin.GetFromJsonAsync<List<UserDto>>("api/Users"), u => u.Correo == ApiFixture.AdminEmail && u.Role == "Admin");
    }

    private async Task<bool> PasswordIs(Guid userId, string password)
    {
        using var scope = api.Factory.Services.CreateScope();
        var users = scope.ServiceProvider.GetRequiredService<UserManager<User>>();
        return await users.CheckPasswordAsync(await users.FindByIdAsync(userId.ToString()), password);
    }
}
