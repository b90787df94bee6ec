/*
 * Updates an existing payment. The handler passes only Id and FechaPago to the payment
 * repository's UpdatePayment and maps the entity it returns to a PaymentDto with AutoMapper.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using Mediator;
using Microsoft.AspNetCore.Identity;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Payment.Commands
{
    public class UpdatePaymentCommand : IRequest<PaymentDto>
    {
        public int Id { get; set; }      
        /// <summary>
        /// This is nullable and forwarded unchanged, so a null FechaPago reaches UpdatePayment as
        /// null and that method decides what it means.
        /// </summary>
        public DateTime? FechaPago { get; set; }        
    }

    public class UpdatePaymentCommandHandler : IRequestHandler<UpdatePaymentCommand, PaymentDto>
    {
        readonly IPaymentRepository paymentRepository;
        readonly IMapper mapper;
        readonly UserManager<Core.Entities.User> userManager;

        public UpdatePaymentCommandHandler(IMapper mapper, UserManager<Core.Entities.User> userManager, IPaymentRepository paymentRepository)
        {
            this.mapper = mapper;
            this.userManager = userManager;
            this.paymentRepository = paymentRepository;

        }

        public async ValueTask<PaymentDto> Handle(UpdatePaymentCommand request, CancellationToken cancellationToken)
        {
            // No lookup happens before this call, so handling an unknown Id is left to the
            // repository.
            var result = await paymentRepository.UpdatePayment(request.Id, request.FechaPago);
            return mapper.Map<PaymentDto>(result);
        }
    }
}
