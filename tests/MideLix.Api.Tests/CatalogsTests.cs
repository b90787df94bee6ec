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
        var client = await api.Client();

        var factors = await client.GetFromJsonAsync<List<SelectDto>>("api/Catalogs/GetFactorTopografia");

        Assert.Equal(8, factors.Count);
        Assert.Equal(HttpStatusCode.Unauthorized, (await api.Factory.CreateClient().GetAsync("api/Catalogs/GetFactorTopografia")).StatusCode);
    }
}
