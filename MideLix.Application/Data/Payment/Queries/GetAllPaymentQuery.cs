/*
 * Lists payments. The query has no fields, and the handler calls the payment repository's GetAll
 * and maps the whole result to PaymentDto items with AutoMapper.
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
    public class GetAllPaymentQuery : IRequest<List<PaymentDto>>
    {
    }

    public class GetAllPaymentQueryHandler : IRequestHandler<GetAllPaymentQuery, List<PaymentDto>>
    {
        readonly IPaymentRepository paymentRepository;
        readonly IMapper mapper;

        public GetAllPaymentQueryHandler(IPaymentRepository paymentRepository, IMapper mapper)
        {
            this.paymentRepository = paymentRepository;
            this.mapper = mapper;
        }

        public async ValueTask<List<PaymentDto>> Handle(GetAllPaymentQuery request, CancellationToken cancellationToken)
        {
            // No paging or filtering is applied here, so the result holds as many payments as
            // GetAll returns.
            var lst = await paymentRepository.GetAll();
            return mapper.Map<List<PaymentDto>>(lst);           
        }
    }
}
