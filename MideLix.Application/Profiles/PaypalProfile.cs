/*
 * Registers AutoMapper maps that turn PayPal Checkout SDK order objects into the application's own
 * DTOs. The Order map at the bottom is the entry point: it maps purchase units, payer and links,
 * and those maps in turn reach amounts, items, payee and money values. Flat types use AutoMapper's
 * name-matching convention. Types with nested SDK objects build their DTO in ConstructUsing and
 * call context.Mapper for each child, so every child type needs its own map in this profile.
 */
using AutoMapper;
using MideLix.Application.Dtos.Paypal;
using PayPalCheckoutSdk.Orders;

namespace MideLix.Application.Profiles;

public class PaypalProfile : Profile
{
    public PaypalProfile()
    {
        // Convention-only maps like this one need the source and DTO property names to match; a
        // renamed DTO property is left unset.
        CreateMap<LinkDescription, LinkDescriptionDto>();

        CreateMap<Name, NameDto>();

        // The nested Name goes through the NameDto map above rather than being assigned directly,
        // so the DTO never holds the SDK object.
        CreateMap<Payer, PayerDto>()
            .ConstructUsing((e, context) =>
                new PayerDto
                {
                    BirthDate = e.BirthDate,
                    Email = e.Email,
                    PayerId = e.PayerId,
                    Name = context.Mapper.Map<NameDto>(e.Name)
                });

        CreateMap<Money, MoneyDto>();

        // Each breakdown component is a Money and reuses the Money-to-MoneyDto map, so a change to
        // MoneyDto affects every amount here.
        CreateMap<AmountBreakdown, AmountBreakdownDto>()
            .ConstructUsing((e, context) =>
                new AmountBreakdownDto()
                {
                    Discount = context.Mapper.Map<MoneyDto>(e.Discount),
                    Handling = context.Mapper.Map<MoneyDto>(e.Handling),
                    Insurance = context.Mapper.Map<MoneyDto>(e.Insurance),
                    ItemTotal = context.Mapper.Map<MoneyDto>(e.ItemTotal),
                    Shipping = context.Mapper.Map<MoneyDto>(e.Shipping),
                    ShippingDiscount = context.Mapper.Map<MoneyDto>(e.ShippingDiscount),
                    TaxTotal = context.Mapper.Map<MoneyDto>(e.TaxTotal)
                });

        CreateMap<AmountWithBreakdown, AmountWithBreakdownDto>()
            .ConstructUsing((e, context) =>
                new AmountWithBreakdownDto()
                {
                    AmountBreakdown = context.Mapper.Map<AmountBreakdownDto>(e.AmountBreakdown),
                    CurrencyCode = e.CurrencyCode,
                    Value = e.Value
                });

        // Tax and UnitAmount are Money values and need the MoneyDto map; the remaining fields are
        // copied as they are.
        CreateMap<Item, ItemDto>()
            .ConstructUsing((e, context) =>
                new ItemDto()
                {
                    Category = e.Category,
                    Description = e.Description,
                    Name = e.Name,
                    Quantity = e.Quantity,
                    Sku = e.Sku,
                    Tax = context.Mapper.Map<MoneyDto>(e.Tax),
                    UnitAmount = context.Mapper.Map<MoneyDto>(e.UnitAmount)
                }
            );

        CreateMap<PayeeDisplayable, PayeeDisplayableDto>();

        CreateMap<Payee, PayeeDto>()
            .ConstructUsing((e, context) =>
                new PayeeDto()
                {
                    ClientId = e.ClientId,
                    Email = e.Email,
                    MerchantId = e.MerchantId,
                    PayeeDisplayable = context.Mapper.Map<PayeeDisplayableDto>(e.PayeeDisplayable)
                }
            );

        // Maps by convention only, so no nested SDK object is converted explicitly here.
        CreateMap<PaymentInstruction, PaymentInstructionDto>();

        CreateMap<Refund, RefundDto>()
            .ConstructUsing((e, context) =>
                new RefundDto()
                {
                    Amount = context.Mapper.Map<MoneyDto>(e.Amount),
                    CreateTime = e.CreateTime,
                    Id = e.Id,
                    InvoiceId = e.InvoiceId,
                    Status = e.Status,
                    UpdateTime = e.UpdateTime
                }
            );

        // The Items list is mapped through the per-element Item-to-ItemDto map. AutoMapper builds
        // the List itself, so no separate list map is registered.
        CreateMap<PurchaseUnit, PurchaseUnitDto>()
            .ConstructUsing((e, context) =>
                new PurchaseUnitDto()
                {
                    AmountWithBreakdown = context.Mapper.Map<AmountWithBreakdownDto>(e.AmountWithBreakdown),
                    CustomId = e.CustomId,
                    Description = e.Description,
                    Id = e.Id,
                    InvoiceId = e.InvoiceId,
                    Items = context.Mapper.Map<List<ItemDto>>(e.Items),
                    Payee = context.Mapper.Map<PayeeDto>(e.Payee),
                    PaymentInstruction = context.Mapper.Map<PaymentInstructionDto>(e.PaymentInstruction),
                    ReferenceId = e.ReferenceId,
                    SoftDescriptor = e.SoftDescriptor
                }
            );

        // This is the top-level map that callers use for a PayPal order. Links and PurchaseUnits
        // are lists, so they depend on the element maps for LinkDescription and PurchaseUnit.
        // Those maps are looked up when an order is mapped, not when this line runs, so their
        // order in the constructor does not matter.
        CreateMap<Order, OrderDto>()
            .ConstructUsing((e, context) =>
                new OrderDto()
                {
                    CheckoutPaymentIntent = e.CheckoutPaymentIntent,
                    CreateTime = e.CreateTime,
                    ExpirationTime = e.ExpirationTime,
                    Id = e.Id,
                    Links = context.Mapper.Map<List<LinkDescriptionDto>>(e.Links),
                    Payer = context.Mapper.Map<PayerDto>(e.Payer),
                    PurchaseUnits = context.Mapper.Map<List<PurchaseUnitDto>>(e.PurchaseUnits),
                    Status = e.Status,
                    UpdateTime = e.UpdateTime
                }
            );
    }
}
