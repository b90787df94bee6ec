/*
 * Lists the payments of one user. The handler forwards UserId to the payment repository's
 * GetByUser and maps the returned items to PaymentDto objects with AutoMapper.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;


namespace MideLix.Application.Data.Payment.Queries
{
    public class GetPaymentByUserQuery: IRequest<List<PaymentDto>>
    {
        /// <summary>
        /// This is a string, while CreatePaymentCommand takes a Guid UserId. The text goes to
        /// GetByUser unparsed, so its format must be the one GetByUser expects.
        /// </summary>
        public string UserId { get; set; }
    }

    public class GetPaymentByUserQueryHandler : IRequestHandler<GetPaymentByUserQuery, List<PaymentDto>>
    {
        readonly IPaymentRepository paymentRepository;
        readonly IMapper mapper;

        public GetPaymentByUserQueryHandler(IPaymentRepository paymentRepository, IMapper mapper)
        {
            this.paymentRepository = paymentRepository;
            this.mapper = mapper;
        }

        public async ValueTask<List<PaymentDto>> Handle(GetPaymentByUserQuery request, CancellationToken cancellationToken)
        {
            var lst = await paymentRepository.GetByUser(request.UserId);
            return mapper.Map<List<PaymentDto>>(lst);
        }
    }
}
