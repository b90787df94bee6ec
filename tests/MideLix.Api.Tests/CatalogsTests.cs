/*
 * Reads the catalog and location endpoints as a signed-in admin and compares them with the rows
 * the API seeded into the fresh database. Most checks filter the answer to known texts, so rows
 * added by other tests in the shared database do not break them.
 */
using System.Net;
using System.Net.Http.Json;
using MideLix.Application.Dtos;

namespace MideLix.Api.Tests;

[Collection(nameof(ApiCollection))]
public class CatalogsTests
{
    private readonly ApiFixture api;

    public CatalogsTests(ApiFixture api) => this.api = api;

    [Fact]
    public async Task Catalogs_answer_a_signed_in_caller_and_refuse_one_without_a_token()
    {
        // Client() with no arguments gives the admin token.
        var client = await api.Client();

        var factors = await client.GetFromJsonAsync<List<SelectDto>>("api/Catalogs/GetFactorTopografia");

        // The seed holds exactly eight topography factors.
        Assert.Equal(8, factors.Count);
        // A factory client has no Authorization header, so the same route answers 401.
        Assert.Equal(HttpStatusCode.Unauthorized, (await api.Factory.CreateClient().GetAsync("api/Catalogs/GetFactorTopografia")).StatusCode);
    }

    [Fact]
    public async Task Each_catalog_lists_its_seeded_rows()
    {
        var client = await api.Client();
        // Each route maps to some of its seeded texts, listed in the order the API answers them.
        var catalogs = new Dictionary<string, string[]>
        {
            ["GetBuildingProcess"] = new[] { "Obra negra", "Acabados" },
            ["GetBuildingStatus"] = new[] { "Nueva", "Usada" },
            ["GetEdadVivienda"] = new[] { "0 - 5", "6 - 20" },
            ["GetTipoAcabado"] = new[] { "Lujo", "Económico" },
            ["GetMantenimiento"] = new[] { "Bueno", "Regular" },
            ["GetInstalacionEspecial"] = new[] { "Con", "Sin" },
            ["GetCondicionTopografica"] = new[] { "Plano", "Ladera" },
            ["GetFactorUbicacion"] = new[] { "Esquina", "Interior", "Frente a parque" },
            ["GetFactorSuperficie"] = new[] { "Frente menor a 6 mts", "Sup. terreno menor a 80 mts", "Mayor al doble lote tipo" },
            ["GetInfraestructuraServicios"] = new[] { "Pavimentada", "Terracería" },
            ["GetFactorTipoTecho"] = new[] { "Losa", "Lámina" },
            ["GetFactorEspecial"] = new[] { "Térmico", "Ninguno" },
            ["GetFactorMaterialConstruccion"] = new[] { "Ladrillo", "Adobe" },
            ["GetTipoPlan"] = new[] { "Individual", "Ilimitado" },
            ["GetTipoConsulta"] = new[] { "Consulta abreviada", "Consulta completa" },
            ["GetMotivoConsulta"] = new[] { "Compra", "Venta", "Crédito" },
        };

        foreach (var (route, texts) in catalogs)
        {
            var items = await client.GetFromJsonAsync<List<SelectDto>>($"api/Catalogs/{route}");

            // Where(texts.Contains) keeps only the listed texts, in answer order, so both presence
            // and order are checked and any other rows are ignored. For example, "Obra negra",
            // "X", "Acabados" filters to the expected pair.
            Assert.Equal(texts, items.Select(item => item.Text).Where(texts.Contains));
            // Every row, listed or not, must carry a positive id.
            Assert.All(items, item => Assert.True(item.Id > 0));
        }
    }

    [Fact]
    public async Task Colonias_of_a_city_leave_out_other_cities_and_those_without_category()
    {
        var client = await api.Client();

        var guadalajara = await client.GetFromJsonAsync<List<SelectDto>>("api/Catalogs/Colonias/1");
        var zapopan = await client.GetFromJsonAsync<List<SelectDto>>("api/Catalogs/Colonias/2");

        // The lists are compared exactly, so an extra colonia from another city or one without a
        // category fails the test, and so does a change in order.
        Assert.Equal(new[] { "Centro", "Americana" }, guadalajara.Select(c => c.Text));
        Assert.Equal(new[] { "Chapalita" }, zapopan.Select(c => c.Text));
    }

    [Fact]
    public async Task TCVVRN_answers_the_values_of_the_category()
    {
        var client = await api.Client();

        var values = await client.GetFromJsonAsync<TCVVRNDto>("api/Catalogs/GetTCVVRN/3");

        // The three amounts are compared as one tuple, so one mismatch shows all three.
        Assert.Equal((4000m, 3500m, 5000m), (values.Cochera, values.Porche, values.Alberca));
    }

    [Fact]
    public async Task Fees_come_from_the_range_that_holds_the_value_and_are_empty_for_zero()
    {
        var client = await api.Client();

        // 500000 falls in the range 0.01–1000000, whose fee is 1.5; 2000000 falls in a range
        // starting at 1000000.01, whose fee is 5000.
        var notary = await client.GetFromJsonAsync<ArancelRegistroDto>("api/Catalogs/GetAranceles/500000");
        var registry = await client.GetFromJsonAsync<ArancelRegistroDto>("api/Catalogs/GetRegistroPublico/2000000");
        var noNotary = await client.GetFromJsonAsync<ArancelRegistroDto>("api/Catalogs/GetAranceles/0");
        var noRegistry = await client.GetFromJsonAsync<ArancelRegistroDto>("api/Catalogs/GetRegistroPublico/0");

        Assert.Equal((0.01m, 1000000m, 1.5m), (notary.RangoMin, notary.RangoMax, notary.Value));
        Assert.Equal((1000000.01m, 5000m), (registry.RangoMin, registry.Value));
        // For 0 no range holds the value, yet the endpoint still answers a DTO whose Value is
        // null.
        Assert.Null(noNotary.Value);
        Assert.Null(noRegistry.Value);
    }

    [Fact]
    public async Task Locations_lead_from_countries_to_states_to_cities()
    {
        var client = await api.Client();

        var paises = await client.GetFromJsonAsync<List<PaisDto>>("api/Locations/Paises");
        // Each id is taken from the previous answer, so the chain does not rely on seeded ids.
        var mexico = paises.Single(p => p.Pais == "México").CountryId;
        var estados = await client.GetFromJsonAsync<List<EstadoDto>>($"api/Locations/Estados/{mexico}");
        var jalisco = estados.Single(e => e.Text == "Jalisco").Id;
        var ciudades = await client.GetFromJsonAsync<List<CiudadDto>>($"api/Locations/Ciudades/{jalisco}");

        // Exact lists: countries, states and cities each come back in this order and with no
        // others.
        Assert.Equal(new[] { "Estados Unidos", "México" }, paises.Select(p => p.Pais));
        Assert.Equal(new[] { "Jalisco", "Nuevo León" }, estados.Select(e => e.Text));
        Assert.Equal(new[] { "Guadalajara", "Zapopan" }, ciudades.Select(c => c.Text));
    }
}
