/*
 * Integration tests call the request endpoints over HTTP through the shared ApiFixture. Each test
 * posts the property built by Input and checks the totals gathered by Totals against figures
 * worked from the seed. They also check ownership: a Cliente reaches only its own requests, while
 * the admin client creates, updates and reassigns any request. Tests in the collection share one
 * fixture, so each assertion is tied to the ids the test creates or to values read just before it
 * acts.
 */
using System.Net;
using System.Net.Http.Json;
using MideLix.Application.Dtos;

namespace MideLix.Api.Tests;

/// <summary>
/// The expected figures are worked out by hand from the seed and the engine's formulas. Input:
/// colonia Centro (ValorM2 5000, category 2), building status Usada (0.80), process Obra negra
/// (progress 0.40, commercial 0.50), land 200 m², construction 150 m², common 10 m², finished
/// garage 20 m², 10 m² of construction in process. Cadastral: land 200 × 5000 = 1,000,000;
/// construction 150 × 6000 × 0.8 = 720,000 (+10 %); common 10 × 5000 × 0.5 = 25,000; garage
/// 20 × 2000 × 0.8 = 32,000; in process 10 × 6000 × 0.5 = 30,000; total 1,879,000. Commercial,
/// from the two AppData rows of Centro (land 7000 and construction 10000 on average): 1,400,000 +
/// 1,200,000 × 1.1 + 35,000 + garage 20 × 3000 × 0.8 = 48,000 + in process 10 × 10000 × 0.5 =
/// 50,000; total 2,853,000.
/// </summary>
[Collection(nameof(ApiCollection))]
public class RequestsTests
{
    private readonly ApiFixture api;

    public RequestsTests(ApiFixture api) => this.api = api;

    /// <summary>
    /// Builds a new dictionary on each call, so a test can change one key, as the update test does
    /// with landArea, without touching later inputs. user names the owner by email. detail switches
    /// the three detail flags together, while the detail ids are sent either way.
    /// </summary>
    private static Dictionary<string, object> Input(string user, bool detail = false) => new()
    {
        ["propertyType"] = 1, ["stateId"] = 1, ["townId"] = 1, ["city"] = 1, ["address"] = "Av. Juárez", ["externalNumber"] = "100",
        ["suburbId"] = 1, ["propertyCondition"] = 1, ["landArea"] = 200, ["constructionArea"] = 150, ["commonArea"] = 10,
        ["buildingProcessId"] = 1, ["buildingStatusId"] = 2, ["finishedGarage"] = 20, ["inConstructionProcess"] = 10,
        ["idMotivoConsulta"] = 1, ["user"] = user,
        // With the details: points 5 + 5 + 2 + 4 = 16; land factors 0.8, 1.1, 1.0 and paved street
        // with services give -10 %; construction factors 1.0 + 0.9 + 1.05 - 3 = -5 % per m².
        ["detalleValorPropuesto"] = detail, ["detalleValorTerreno"] = detail, ["detalleValorConstruccion"] = detail,
        ["serviciosBasicos"] = true, ["idEdadVivienda"] = 1, ["idMantenimiento"] = 1, ["idTipoAcabado"] = 2, ["idInstalacionEspecial"] = 1,
        ["idFactorTopografia"] = 1, ["porcentajeInclinacion"] = 0.5, ["idFactorSuperficie"] = 1, ["idFactorUbicacion"] = 1,
        ["idInfraestructuraServicios"] = 1, ["idFactorTipoTecho"] = 1, ["idFactorMaterialConstruccion"] = 2, ["idFactorEspecial"] = 1
    };

    /// <summary>
    /// Fixes the order of the four totals as colonia cadastral, category cadastral, colonia
    /// commercial, category commercial; every expected array in this class follows that order.
    /// </summary>
    private static decimal?[] Totals(RequestDto request) => new[]
    {
        request.ColoniaComercialCatastral.ValorTotalPropiedad, request.CategoriaComercialCatastral.ValorTotalPropiedad,
        request.ColoniaComercial.ValorTotalPropiedad, request.CategoriaComercial.ValorTotalPropiedad
    };

    [Fact]
    public async Task A_request_is_valued_from_its_input_and_found_by_id_and_by_user()
    {
        var user = await api.CreateUser("diego@midelix.local");
        var client = await api.Client(user.Id.ToString(), user.Correo, "Cliente");

        var created = await (await client.PostAsJsonAsync("api/Requests", Input(user.Correo))).Content.ReadFromJsonAsync<RequestDto>();
        var stored = await client.GetFromJsonAsync<RequestDto>($"api/Requests/{created.Id}");
        // The new user owns only the request just created, so the list must hold exactly that id.
        // The admin's list is then asked for with the same Cliente client.
        var mine = await client.GetFromJsonAsync<List<RequestDto>>($"api/Requests/User/{user.Id}");
        var others = await client.GetAsync($"api/Requests/User/{ApiFixture.AdminId}");

        Assert.Equal(new decimal?[] { 1879000m, 1879000m, 2853000m, 2853000m }, Totals(stored));
        // The recommended range is the cadastral total less and plus 10 %: 1,879,000 × 0.9 =
        // 1,691,100 and 1,879,000 × 1.1 = 2,066,900.
        Assert.Equal((1691100m, 2066900m, 12526.67m), (stored.ColoniaComercialCatastral.ValorMinimoRecomendado.Value, stored.ColoniaComercialCatastral.ValorMaximoRecomendado.Value, stored.ColoniaComercialCatastral.ValorCasoRenta.Value));
        Assert.Equal((32000m, 30000m, 48000m, 50000m), (stored.ConstruccionAdicionalCatastral.CocheraM2.Value, stored.ConstruccionProcesoCatastral.InConstructionProcess.Value, stored.ConstruccionAdicional.CocheraM2.Value, stored.ConstruccionProceso.InConstructionProcess.Value));
        Assert.Equal(11887.5m, stored.ColoniaComercial.ValorCasoRenta);
        // The body names the owner only by email, yet the stored request carries that user's id,
        // and motivo 1 reads back as Compra.
        Assert.Equal((user.Id, "Compra"), (stored.User.Id, stored.MotivoConsulta.Descripcion));
        Assert.Equal(new[] { created.Id }, mine.Select(r => r.Id));
        Assert.Equal(HttpStatusCode.Forbidden, others.StatusCode);
    }

    [Fact]
    public async Task The_detail_factors_adjust_the_values_and_an_update_recomputes_them()
    {
        var admin = await api.Client();
        var cliente = await api.Client(ApiFixture.ClientId, ApiFixture.ClientEmail, "Cliente");

        // The admin files this request under its own email with all detail flags on, so the
        // Cliente below does not own it.
        var created = await (await admin.PostAsJsonAsync("api/Requests", Input(ApiFixture.AdminEmail, detail: true))).Content.ReadFromJsonAsync<RequestDto>();
        var update = Input(ApiFixture.AdminEmail);
        update["landArea"] = 100;
        // This call runs before the admin's update, and only its 403 status is checked.
        var foreign = await cliente.PutAsJsonAsync($"api/Requests/{created.Id}", Input(ApiFixture.AdminEmail));
        // The update body has no detail flags, so the recomputed totals drop the detail
        // adjustments as well as 100 m² of land. Cadastral and category figures then agree again.
        var updated = await (await admin.PutAsJsonAsync($"api/Requests/{created.Id}", update)).Content.ReadFromJsonAsync<RequestDto>();
        var stored = await admin.GetFromJsonAsync<RequestDto>($"api/Requests/{created.Id}");

        // Cadastral: land 4500 and construction 4500 per m² give 1,727,000, within 1,554,300 to
        // 1,899,700; 16 points sit 4 steps of 21,587.5 below the maximum: 1,813,350. The category
        // figure keeps the unadjusted land, common area and construction: 1,879,000. Commercial
        // alike: 2,758,350 and 2,853,000.
        Assert.Equal(new decimal?[] { 1813350m, 1879000m, 2758350m, 2853000m }, Totals(created));
        Assert.Equal(HttpStatusCode.Forbidden, foreign.StatusCode);
        // 100 m² less land, without details: 500,000 less cadastral and 700,000 less commercial.
        Assert.Equal(new decimal?[] { 1379000m, 1379000m, 2153000m, 2153000m }, Totals(stored));
        Assert.Equal(100, updated.LandArea);
    }

    [Fact]
    public async Task A_request_of_a_client_spends_one_certificate()
    {
        var admin = await api.Client();
        var cliente = await api.Client(ApiFixture.ClientId, ApiFixture.ClientEmail, "Cliente");
        // Read just before the posts, so certificates spent by other tests on the shared fixture
        // don't skew the count. Tests in one xUnit collection run one at a time.
        var before = (await admin.GetFromJsonAsync<UserDto>($"api/Users/{ApiFixture.ClientId}")).AvailableCertificates;

        await cliente.PostAsJsonAsync("api/Requests", Input(ApiFixture.ClientEmail));
        // The admin also files a request under the client's email, yet the drop across both posts
        // must be exactly one.
        await admin.PostAsJsonAsync("api/Requests", Input(ApiFixture.ClientEmail));

        Assert.Equal(before - 1, (await admin.GetFromJsonAsync<UserDto>($"api/Users/{ApiFixture.ClientId}")).AvailableCertificates);
    }

    [Fact]
    public async Task Motivos_de_consulta_are_created_updated_listed_and_deleted()
    {
        var admin = await api.Client();

        var created = await (await admin.PostAsJsonAsync("api/Requests/MotivosConsulta", new { descripcion = "Herencia" })).Content.ReadFromJsonAsync<MotivoConsultaDto>();
        await admin.PutAsJsonAsync($"api/Requests/MotivosConsulta/{created.Id}", new { descripcion = "Sucesión" });
        var updated = await admin.GetFromJsonAsync<MotivoConsultaDto>($"api/Requests/MotivosConsulta/{created.Id}");
        // This list is taken before the delete and another after it, so the new id must appear in
        // the first and be gone from the second.
        var listed = await admin.GetFromJsonAsync<List<MotivoConsultaDto>>("api/Requests/MotivosConsulta");
        await admin.DeleteAsync($"api/Requests/MotivosConsulta/{created.Id}");

        Assert.Equal("Sucesión", updated.Descripcion);
        Assert.Contains(listed, m => m.Id == created.Id);
        Assert.DoesNotContain(await admin.GetFromJsonAsync<List<MotivoConsultaDto>>("api/Requests/MotivosConsulta"), m => m.Id == created.Id);
    }

    [Fact]
    public async Task Assigning_an_owner_moves_the_request_to_that_user()
    {
        var admin = await api.Client();
        var owner = await api.CreateUser("elena@midelix.local");
        var request = await (await admin.PostAsJsonAsync("api/Requests", Input(ApiFixture.AdminEmail))).Content.ReadFromJsonAsync<RequestDto>();

        // The endpoint answers with a bare JSON boolean, not the updated request, so the owner is
        // read back from the admin's full list.
        var assigned = await (await admin.PutAsJsonAsync("api/Requests/AssignOwner", new { id = request.Id, user = owner.Id, activePlan = 0 })).Content.ReadFromJsonAsync<bool>();
        var all = await admin.GetFromJsonAsync<List<RequestDto>>("api/Requests");

        Assert.True(assigned);
        Assert.Equal(owner.Id, all.Single(r => r.Id == request.Id).User.Id);
    }
}
