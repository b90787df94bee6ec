/*
 * Fetches one payment by its OrderId string. The handler forwards it to the payment repository's
 * GetByOrder and maps the result to a PaymentDto with AutoMapper.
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
    public class GetPaymentByOrderQuery: IRequest<PaymentDto>
    {
        /// <summary>
        /// This is a string, like CreatePaymentCommand.OrderId, and it reaches GetByOrder without
        /// trimming or null checks.
        /// </summary>
        public string OrderId { get; set; }
    }

    public class GetPaymentByOrderQueryHandler : IRequestHandler<GetPaymentByOrderQuery, PaymentDto>
    {
        readonly IPaymentRepository paymentRepository;
        readonly IMapper mapper;

        public GetPaymentByOrderQueryHandler(IPaymentRepository paymentRepository, IMapper mapper)
        {
            this.paymentRepository = paymentRepository;
            this.mapper = mapper;
        }

        public async ValueTask<PaymentDto> Handle(GetPaymentByOrderQuery request, CancellationToken cancellationToken)
        {
            var payment = await paymentRepository.GetByOrder(request.OrderId);
            return mapper.Map<PaymentDto>(payment);
        }
    }
}
