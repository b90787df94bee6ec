/*
 * Runs each scheduled job once by calling DoWork on the instance the test host started, then
 * checks the effects through the API, the shared memory cache or the mails collected by the
 * fixture. One test builds a job by hand to start and stop it, and one feeds
 * IFunctions.ConvertImage a stream that hands out few bytes per read.
 */
using System.Net.Http.Json;
using MideLix.Application.Dtos;
using MideLix.Application.HostedServices;
using MideLix.Application.Interfaces.HostedServices;
using MideLix.Core.Helpers;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging.Abstractions;

namespace MideLix.Api.Tests;

/// <summary>
/// Each job is the instance the program's host created and started; a test runs it once.
/// </summary>
[Collection(nameof(ApiCollection))]
public class JobsTests
{
    private readonly ApiFixture api;

    public JobsTests(ApiFixture api) => this.api = api;

    /// <summary>
    /// Single throws unless exactly one registered hosted service has type T.
    /// </summary>
    private T Job<T>() => api.Factory.Services.GetServices<IHostedService>().OfType<T>().Single();

    [Fact]
    public async Task An_expired_active_code_is_deactivated_and_a_current_one_is_not()
    {
        var admin = await api.Client();
        // This code ended a day ago but is stored as active; the other ends tomorrow.
        var expired = await (await admin.PostAsJsonAsync("api/Codes", new { code = "CADUCO", discount = 10, startDate = "2026-01-01", endDate = DateTime.UtcNow.AddDays(-1), validUses = 1, active = true })).Content.ReadFromJsonAsync<CodeDto>();
        var current = await (await admin.PostAsJsonAsync("api/Codes", new { code = "VIGENTE", discount = 10, startDate = "2026-01-01", endDate = DateTime.UtcNow.AddDays(1), validUses = 1, active = true })).Content.ReadFromJsonAsync<CodeDto>();

        // DoWork is called directly instead of waiting for the schedule.
        await Job<UpdateCodeStatusJob>().DoWork(CancellationToken.None);
        var deactivated = (await admin.GetFromJsonAsync<CodeDto>($"api/Codes/{expired.Id}")).Active;
        // Activated again by hand, the expired code is deactivated by the next run as well.
        await admin.PutAsJsonAsync($"api/Codes/{expired.Id}", new { id = expired.Id, code = "CADUCO", discount = 10, startDate = "2026-01-01", endDate = expired.EndDate, validUses = 1, active = true });
        await Job<UpdateCodeStatusJob>().DoWork(CancellationToken.None);

        // deactivated was read before the reactivation, so it shows the first run's result.
        Assert.False(deactivated);
        Assert.False((await admin.GetFromJsonAsync<CodeDto>($"api/Codes/{expired.Id}")).Active);
        // Two runs leave the code that ends tomorrow active.
        Assert.True((await admin.GetFromJsonAsync<CodeDto>($"api/Codes/{current.Id}")).Active);
    }

    [Fact]
    public async Task A_job_whose_next_run_is_years_away_starts_and_stops()
    {
        // The expression fires only on 29 February, so the next run can be years away; the test
        // passes if both calls return without throwing.
        var config = new ScheduleConfig<ClearCacheMemoryJob> { CronExpression = "0 0 29 2 *", TimeZoneInfo = TimeZoneInfo.Utc };
        // This is a new instance, not the host's, and using disposes it at the end.
        using var job = new ClearCacheMemoryJob(config, NullLogger<ClearCacheMemoryJob>.Instance, api.Factory.Services.GetRequiredService<IServiceScopeFactory>());

        await job.StartAsync(CancellationToken.None);
        await job.StopAsync(CancellationToken.None);
    }

    [Fact]
    public void An_image_stream_that_arrives_in_pieces_is_read_whole()
    {
        var data = Enumerable.Range(0, 100).Select(i => (byte)i).ToArray();
        using var scope = api.Factory.Services.CreateScope();

        // ConvertImage must keep reading until the stream ends; a single Read would return only 7
        // of the 100 bytes.
        Assert.Equal(data, scope.ServiceProvider.GetRequiredService<IFunctions>().ConvertImage(new PiecesStream(data)));
    }

    private class PiecesStream(byte[] data) : MemoryStream(data)
    {
        /// <summary>
        /// Both Read overloads are capped at 7 bytes, whichever one ConvertImage calls, so 100
        /// bytes take 15 reads (14 × 7 + 2).
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, 7));
        public override int Read(Span<byte> buffer) => base.Read(buffer[..Math.Min(buffer.Length, 7)]);
    }

    [Fact]
    public async Task A_payment_due_in_five_days_is_reminded_and_one_due_today_suspends_its_user()
    {
        var admin = await api.Client();
        var soon = await api.CreateUser("hugo@midelix.local");
        var today = await api.CreateUser("ines@midelix.local");
        // Both payments are pending on plan 1; only the due date differs.
        foreach (var (user, due) in new[] { (soon, DateTime.Today.AddDays(5)), (today, DateTime.Today) })
            await admin.PostAsJsonAsync("api/Payments", new { userId = user.Id, planId = 1, subTotal = 500, total = 500, pagoPendiente = true, fechaLimitePago = due });

        await Job<PendingPaymentsJob>().DoWork(CancellationToken.None);

        // Waits for two mails and takes the last, the one sent after the earlier mail to the same
        // user.
        var reminder = (await api.MailsTo("hugo@midelix.local", 2)).Last();
        var suspension = (await api.MailsTo("ines@midelix.local", 2)).Last();
        Assert.Equal("Fecha Límite de Pago próxima a vencer", reminder.Subject);
        Assert.False((await admin.GetFromJsonAsync<UserDto>($"api/Users/{soon.Id}")).Deleted);
        // The subject ends in ", " after the user's name, exactly as asserted.
        Assert.Equal("Servicio Suspendido Prueba Usuario, ", suspension.Subject);
        Assert.Contains("Hola, Prueba Usuario.", suspension.Body);
        // The user whose payment is due today comes back with Deleted set; the other does not.
        Assert.True((await admin.GetFromJsonAsync<UserDto>($"api/Users/{today.Id}")).Deleted);
    }

    [Fact]
    public async Task The_cache_is_empty_after_the_cache_job()
    {
        // The cache is resolved from the root provider, the same one the host's job uses.
        var cache = api.Factory.Services.GetRequiredService<IMemoryCache>();
        cache.Set("entry", 1);

        await Job<ClearCacheMemoryJob>().DoWork(CancellationToken.None);

        Assert.False(cache.TryGetValue("entry", out _));
    }
}
