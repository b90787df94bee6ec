/*
 * Covers plans, plan types and consultation types through the API: reading as a client, creating,
 * updating and deleting as an admin, and answers to invalid or unauthorized writes. Each write is
 * read back with a GET so that stored values are checked, not just the write's answer.
 */
using System.Net;
using System.Net.Http.Json;
using MideLix.Application.Dtos;

namespace MideLix.Api.Tests;

[Collection(nameof(ApiCollection))]
public class PlansTests
{
    private readonly ApiFixture api;

    public PlansTests(ApiFixture api) => this.api = api;

    [Fact]
    public async Task Plans_list_and_one_plan_carry_their_type_names()
    {
        // A Cliente token is enough to read plans.
        var client = await api.Client(ApiFixture.ClientId, ApiFixture.ClientEmail, "Cliente");

        var plans = await client.GetFromJsonAsync<List<PlanDto>>("api/Plans");
        var plan = await client.GetFromJsonAsync<PlanDto>("api/Plans/2");

        // Only ids 1 to 3 are checked, since other tests add plans to the shared database.
        Assert.Equal(new[] { "Conoce", "Diseña", "Diseña Plus" }, plans.Where(p => p.Id <= 3).Select(p => p.Description));
        // Plan 2 answers with the names of its consultation and plan types, not their ids.
        Assert.Equal(("Diseña", 1000d, "Consulta completa", "Individual", (int?)5), (plan.Description, plan.Price, plan.Consulta, plan.TipoPlan, plan.AvailableCertificates));
    }

    [Fact]
    public async Task A_plan_is_created_updated_and_deleted_by_an_admin()
    {
        var client = await api.Client();

        // Type ids 1 and 1 come back as names in later reads.
        var created = await (await client.PostAsJsonAsync("api/Plans", new { description = "Plan de prueba", price = 750, idConsulta = 1, idTipoPlan = 1, availableCertificates = 2 })).Content.ReadFromJsonAsync<PlanDto>();
        var stored = await client.GetFromJsonAsync<PlanDto>($"api/Plans/{created.Id}");
        // The PUT's answer is ignored; the change is checked by the GET below.
        await client.PutAsJsonAsync($"api/Plans/{created.Id}", new { id = created.Id, description = "Plan cambiado", price = 800, idConsulta = 2, idTipoPlan = 2, availableCertificates = 3 });
        var updated = await client.GetFromJsonAsync<PlanDto>($"api/Plans/{created.Id}");
        await client.DeleteAsync($"api/Plans/{created.Id}");

        Assert.Equal(("Plan de prueba", 750d, "Consulta abreviada"), (stored.Description, stored.Price, stored.Consulta));
        Assert.Equal(("Plan cambiado", 800d, "Consulta completa", "Ilimitado", (int?)3), (updated.Description, updated.Price, updated.Consulta, updated.TipoPlan, updated.AvailableCertificates));
        // A deleted plan answers 204 and is gone from the list.
        Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync($"api/Plans/{created.Id}")).StatusCode);
        Assert.DoesNotContain(await client.GetFromJsonAsync<List<PlanDto>>("api/Plans"), p => p.Id == created.Id);
    }

    [Fact]
    public async Task Plan_and_consultation_types_are_created_updated_and_deleted()
    {
        var client = await api.Client();

        var tipoPlan = await (await client.PostAsJsonAsync("api/Plans/TipoPlan/", new { description = "Empresarial", showEdit = true })).Content.ReadFromJsonAsync<TipoPlanDto>();
        await client.PutAsJsonAsync($"api/Plans/TipoPlan/{tipoPlan.Id}", new { id = tipoPlan.Id, description = "Empresas", showEdit = false });
        var tipoPlanUpdated = await client.GetFromJsonAsync<TipoPlanDto>($"api/Plans/TipoPlan/{tipoPlan.Id}");
        await client.DeleteAsync($"api/Plans/TipoPlan/{tipoPlan.Id}");
        var tipoConsulta = await (await client.PostAsJsonAsync("api/Plans/TipoConsulta/", new { description = "Consulta rápida", showPropValue = true })).Content.ReadFromJsonAsync<TipoConsultaDto>();
        // The PUT leaves out showPropValue, and the read-back shows it false after the update.
        await client.PutAsJsonAsync($"api/Plans/TipoConsulta/{tipoConsulta.Id}", new { id = tipoConsulta.Id, description = "Consulta express", showGraphs = true });
        var tipoConsultaUpdated = await client.GetFromJsonAsync<TipoConsultaDto>($"api/Plans/TipoConsulta/{tipoConsulta.Id}");
        await client.DeleteAsync($"api/Plans/TipoConsulta/{tipoConsulta.Id}");

        // Ids 1 and 2 are taken by seeded plan types, so a new one is numbered higher.
        Assert.True(tipoPlan.Id > 2);
        Assert.Equal(("Empresas", false), (tipoPlanUpdated.Descripcion, tipoPlanUpdated.ShowEdit));
        Assert.DoesNotContain(await client.GetFromJsonAsync<List<TipoPlanDto>>("api/Plans/TipoPlan/"), t => t.Id == tipoPlan.Id);
        Assert.Equal(("Consulta express", false, true), (tipoConsultaUpdated.Description, tipoConsultaUpdated.ShowPropValue, tipoConsultaUpdated.ShowGraphs));
        Assert.DoesNotContain(await client.GetFromJsonAsync<List<TipoConsultaDto>>("api/Plans/TipoConsulta/"), t => t.Id == tipoConsulta.Id);
    }

    [Fact]
    public async Task An_invalid_plan_gets_400_and_a_write_without_admin_gets_403()
    {
        var admin = await api.Client();
        var cliente = await api.Client(ApiFixture.ClientId, ApiFixture.ClientEmail, "Cliente");

        // The missing description and the price of 0 each give a message, in this order.
        var invalid = await admin.PostAsJsonAsync("api/Plans", new { price = 0, idConsulta = 1, idTipoPlan = 1 });
        var forbidden = await cliente.PostAsJsonAsync("api/Plans", new { description = "Plan cliente", price = 10, idConsulta = 1, idTipoPlan = 1 });

        Assert.Equal(HttpStatusCode.BadRequest, invalid.StatusCode);
        Assert.Equal(new[] { "El campo Descripcion es requerido.", "El campo Precio debe ser mayor que 0." }, await invalid.Content.ReadFromJsonAsync<string[]>());
        // An admin write under a Cliente token is refused with 403.
        Assert.Equal(HttpStatusCode.Forbidden, forbidden.StatusCode);
    }
}
