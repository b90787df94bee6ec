/*
 * Covers discount codes, payments and the PayPal order flow through the API. PayPalHttp's client
 * sends nothing over the network; CreateOrder and CaptureOrder act on OrderStore, and the test
 * approves an order itself through OrderStore.Approve before capturing it again. Json and Amounts
 * read the order JSON with the PascalCase names the API returns.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using MideLix.Application.Dtos;
using PayPalCheckoutSdk.Orders;

namespace MideLix.Api.Tests;

[Collection(nameof(ApiCollection))]
public class PaymentsTests
{
    private readonly ApiFixture api;

    public PaymentsTests(ApiFixture api) => this.api = api;

    [Fact]
    public async Task Codes_are_created_updated_listed_found_and_deleted()
    {
        var admin = await api.Client();

        // OTONO allows two uses and is active.
        var created = await (await admin.PostAsJsonAsync("api/Codes", new { code = "OTONO", discount = 20, startDate = "2026-01-01", endDate = "2099-01-01", validUses = 2, active = true })).Content.ReadFromJsonAsync<CodeDto>();
        // PUT answers the updated DTO, so the new discount is checked from it and again from a
        // fresh GET.
        var updated = await (await admin.PutAsJsonAsync($"api/Codes/{created.Id}", new { id = created.Id, code = "OTONO", discount = 25, startDate = "2026-01-01", endDate = "2099-01-01", validUses = 2, active = true })).Content.ReadFromJsonAsync<CodeDto>();
        var byId = await admin.GetFromJsonAsync<CodeDto>($"api/Codes/{created.Id}");
        var all = await admin.GetFromJsonAsync<List<CodeDto>>("api/Codes");
        var actives = await admin.GetFromJsonAsync<List<CodeDto>>("api/Codes/Actives");
        var exists = await admin.GetFromJsonAsync<List<CodeDto>>("api/Codes/Exists/OTONO");
        await admin.DeleteAsync($"api/Codes/{created.Id}");

        // CreatedBy holds the name the API has for the admin user of the token.
        Assert.Equal((25, "Admin MideLix"), (updated.Discount, byId.CreatedBy));
        Assert.Equal(25, byId.Discount);
        Assert.Contains(all, c => c.Code == "VERANO");
        // Filtered to three known codes and sorted: BIENVENIDA and OTONO are active and VERANO is
        // not, whatever other codes exist.
        Assert.Equal(new[] { "BIENVENIDA", "OTONO" }, actives.Select(c => c.Code).Where(c => c is "BIENVENIDA" or "OTONO" or "VERANO").Order());
        Assert.Equal("OTONO", exists.Single().Code);
        // After the delete the GET answers 204 instead of 404, as it does for a code that never
        // existed.
        Assert.Equal(HttpStatusCode.NoContent, (await admin.GetAsync($"api/Codes/{created.Id}")).StatusCode);
        Assert.Equal(HttpStatusCode.NoContent, (await admin.GetAsync("api/Codes/Exists/NINGUNO")).StatusCode);
    }

    [Fact]
    public async Task An_invalid_code_or_order_gets_400()
    {
        var admin = await api.Client();

        // "AB" has two characters, one under the minimum; the 400 body is an array of messages.
        var shortCode = await admin.PostAsJsonAsync("api/Codes", new { code = "AB", discount = 10 });
        // A discount of 0 is refused.
        var noDiscount = await admin.PutAsJsonAsync("api/Codes/1", new { id = 1, code = "BIENVENIDA", discount = 0 });
        // With no planId the order is refused before any PayPal call.
        var noPlan = await admin.PostAsJsonAsync("api/Paypal/CreateOrder", new { codeId = -1 });

        Assert.Equal(new[] { "El campo Codigo debe tener al menos 3 caracteres." }, await shortCode.Content.ReadFromJsonAsync<string[]>());
        Assert.Equal(HttpStatusCode.BadRequest, noDiscount.StatusCode);
        Assert.Equal(new[] { "El campo Plan es requerido." }, await noPlan.Content.ReadFromJsonAsync<string[]>());
    }

    [Fact]
    public async Task A_payment_assigns_its_plan_and_is_found_by_id_order_and_user_and_updated()
    {
        var user = await api.CreateUser("fabio@midelix.local");
        var admin = await api.Client();
        var client = await api.Client(user.Id.ToString(), user.Correo, "Cliente");

        // The admin records the payment for the user with a hand-written order id.
        var payment = await (await admin.PostAsJsonAsync("api/Payments", new { userId = user.Id, planId = 2, orderId = "MANUAL-FABIO", subTotal = 1000, total = 1000 })).Content.ReadFromJsonAsync<PaymentDto>();
        // Saving the payment gives the user plan 2 and its five certificates.
        var withPlan = await admin.GetFromJsonAsync<UserDto>($"api/Users/{user.Id}");
        var byId = await client.GetFromJsonAsync<PaymentDto>($"api/Payments/{payment.Id}");
        var byOrder = await client.GetFromJsonAsync<PaymentDto>("api/Payments/Order/MANUAL-FABIO");
        var byUser = await client.GetFromJsonAsync<List<PaymentDto>>($"api/Payments/User/{user.Id}");
        // The PUT sends only id and fechaPago; the answer shows the payment as pending with
        // FechaLimitePago set to that value.
        var pending = await (await admin.PutAsJsonAsync("api/Payments", new { id = payment.Id, fechaPago = DateTime.Today.AddDays(30) })).Content.ReadFromJsonAsync<PaymentDto>();
        var all = await admin.GetFromJsonAsync<List<PaymentDto>>("api/Payments");

        Assert.Equal(((int?)2, (int?)5), (withPlan.ActivePlan, withPlan.AvailableCertificates));
        Assert.Equal(("Diseña", user.Correo), (byId.Plan.Description, byId.User.Correo));
        Assert.Equal(payment.Id, byOrder.Id);
        Assert.Equal(new[] { payment.Id }, byUser.Select(p => p.Id));
        Assert.Equal((true, (DateTime?)DateTime.Today.AddDays(30)), (pending.PagoPendiente, pending.FechaLimitePago));
        Assert.Contains(all, p => p.Id == payment.Id);
        // A client token cannot list all payments, nor the payments of another user.
        Assert.Equal(HttpStatusCode.Forbidden, (await client.GetAsync("api/Payments")).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await client.GetAsync($"api/Payments/User/{ApiFixture.AdminId}")).StatusCode);
    }

    [Fact]
    public async Task An_order_is_priced_from_the_plan_and_the_discount_code()
    {
        var client = await api.Client(ApiFixture.ClientId, ApiFixture.ClientEmail, "Cliente");

        // A codeId of -1 means no discount code.
        var plain = await Json(await client.PostAsJsonAsync("api/Paypal/CreateOrder", new { planId = 2, codeId = -1 }));
        var discounted = await Json(await client.PostAsJsonAsync("api/Paypal/CreateOrder", new { planId = 2, codeId = 1 }));

        // Plan 2 costs 1000, so total and item total are both "1000" and Discount is a JSON null.
        Assert.Equal(("1000", "1000", JsonValueKind.Null), Amounts(plain));
        // With code 1 the breakdown is 1000 − 100 = 900: item total 1000, discount 100, amount
        // 900.
        Assert.Equal("900", Amounts(discounted).Value);
        Assert.Equal("1000", Amounts(discounted).ItemTotal);
        Assert.Equal("100", discounted.GetProperty("PurchaseUnits")[0].GetProperty("AmountWithBreakdown").GetProperty("AmountBreakdown").GetProperty("Discount").GetProperty("Value").GetString());
        Assert.Equal("CREATED", discounted.GetProperty("Status").GetString());
    }

    [Fact]
    public async Task A_capture_records_the_payment_plan_and_code_use_only_once_the_order_is_approved()
    {
        var user = await api.CreateUser("gala@midelix.local");
        var client = await api.Client(user.Id.ToString(), user.Correo, "Cliente");
        // A single-use code created by the admin.
        var code = await (await (await api.Client()).PostAsJsonAsync("api/Codes", new { code = "UNAVEZ", discount = 10, endDate = "2099-01-01", validUses = 1, active = true })).Content.ReadFromJsonAsync<CodeDto>();
        var usable = await client.GetFromJsonAsync<CodeDto>("api/Codes/Validate/UNAVEZ");
        var orderId = (await Json(await client.PostAsJsonAsync("api/Paypal/CreateOrder", new { planId = 2, codeId = code.Id }))).GetProperty("Id").GetString();
        // The same body is sent to both captures.
        var capture = new { orderId, planId = 2, codeId = code.Id };

        // Before approval the capture answers the order still CREATED, and no payment is recorded
        // (204 below).
        var unpaid = await Json(await client.PostAsJsonAsync("api/Paypal/CaptureOrder", capture));
        var nothing = await client.GetAsync($"api/Payments/Order/{orderId}");
        // Only after Approve sets a payer does the next capture complete the order.
        OrderStore.Approve(orderId, new Payer { Email = user.Correo, Name = new Name { GivenName = "Gala", Surname = "Ruiz" } });
        var paid = await Json(await client.PostAsJsonAsync("api/Paypal/CaptureOrder", capture));
        var payment = await client.GetFromJsonAsync<PaymentDto>($"api/Payments/Order/{orderId}");
        var withPlan = await client.GetFromJsonAsync<UserDto>($"api/Users/{user.Id}");
        // The one allowed use was spent by the capture, so Validate now answers 204.
        var usedUp = await client.GetAsync("api/Codes/Validate/UNAVEZ");
        var detail = await Json(await client.GetAsync($"api/Paypal/OrderDetail/{orderId}"));

        Assert.Equal(code.Id, usable.Id);
        Assert.Equal("CREATED", unpaid.GetProperty("Status").GetString());
        Assert.Equal(HttpStatusCode.NoContent, nothing.StatusCode);
        Assert.Equal("COMPLETED", paid.GetProperty("Status").GetString());
        Assert.Single(paid.GetProperty("PurchaseUnits")[0].GetProperty("Payments").GetProperty("Captures").EnumerateArray());
        // The recorded payment keeps the 1000 subtotal, the 900 total after the discount, and the
        // code.
        Assert.Equal((1000m, 900m, (int?)code.Id, user.Id), (payment.SubTotal, payment.Total, payment.CodeId, payment.UserId));
        Assert.Equal(((int?)2, (int?)5), (withPlan.ActivePlan, withPlan.AvailableCertificates));
        Assert.Equal(HttpStatusCode.NoContent, usedUp.StatusCode);
        // OrderDetail shows the payer passed to Approve.
        Assert.Equal(("COMPLETED", "gala@midelix.local"), (detail.GetProperty("Status").GetString(), detail.GetProperty("Payer").GetProperty("Email").GetString()));
    }

    /// <summary>
    /// EnsureSuccessStatusCode throws on an error status, so the callers only parse successful
    /// bodies.
    /// </summary>
    private static async Task<JsonElement> Json(HttpResponseMessage response) =>
        JsonDocument.Parse(await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync()).RootElement;

    /// <summary>
    /// GetProperty throws when a name is absent; Discount is always present and its ValueKind is
    /// Null when there is no discount.
    /// </summary>
    private static (string Value, string ItemTotal, JsonValueKind Discount) Amounts(JsonElement order)
    {
        var amount = order.GetProperty("PurchaseUnits")[0].GetProperty("AmountWithBreakdown");
        var breakdown = amount.GetProperty("AmountBreakdown");
        return (amount.GetProperty("Value").GetString(), breakdown.GetProperty("ItemTotal").GetProperty("Value").GetString(), breakdown.GetProperty("Discount").ValueKind);
    }
}
