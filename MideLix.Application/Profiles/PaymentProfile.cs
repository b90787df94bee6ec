using AutoMapper;
using MideLix.Application.Data.Code.Commands;
using MideLix.Application.Data.Payment.Commands;
using MideLix.Application.Dtos;
using MideLix.Core.Entities;

namespace MideLix.Application.Profiles;

/// <summary>
/// Discount codes and payments. A new code takes its key from the store, like a new plan.
/// </summary>
public class PaymentProfile : Profile
{
    public PaymentProfile()
    {
        CreateMap<CreateCodeCommand, Codes>()
            .ForMember(d => d.Id, opt => opt.Ignore());

        CreateMap<UpdateCodeCommand, Codes>();

        CreateMap<Codes, CodeDto>();

        CreateMap<CreatePaymentCommand, Payment>();

        CreateMap<Payment, PaymentDto>();
    }
}
