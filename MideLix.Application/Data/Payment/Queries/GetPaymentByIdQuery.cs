/*
 * Fetches one payment by its numeric Id. The handler passes the Id to the payment repository's
 * GetById and maps the returned entity to a PaymentDto with AutoMapper.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Payment.Queries
{
    public class GetPaymentByIdQuery: IRequest<PaymentDto>
    {
        public int Id { get; set; }
    }

    public class GetPaymentByIdQueryHandler : IRequestHandler<GetPaymentByIdQuery, PaymentDto>
    {
        readonly IPaymentRepository paymentRepository;
        readonly IMapper mapper;

        public GetPaymentByIdQueryHandler(IPaymentRepository paymentRepository, IMapper mapper)
        {
            this.paymentRepository = paymentRepository;
            this.mapper = mapper;
        }

        public async ValueTask<PaymentDto> Handle(GetPaymentByIdQuery request, CancellationToken cancellationToken)
        {
            var payment = await paymentRepository.GetById(request.Id);
            // If GetById returns null, AutoMapper's default maps it to a null PaymentDto rather
            // than throwing.
            return mapper.Map<PaymentDto>(payment);
        }
    }

}
