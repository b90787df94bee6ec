/*
 * Records a payment. The handler maps a CreatePaymentCommand onto a Payment entity with
 * AutoMapper, passes it to the payment repository's CreatePayment, and maps the entity that call
 * returns to a PaymentDto. No validation happens here, so field rules are left to the mapping
 * profile and the repository.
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
    public class CreatePaymentCommand : IRequest<PaymentDto>
    {
        public Guid UserId { get; set; }
        /// <summary>
        /// This is nullable, so a payment can be created with no code attached.
        /// </summary>
        public int? CodeId { get; set; }
        public string OrderId { get; set; }
        public int PlanId { get; set; }
        public decimal SubTotal { get; set; }
        public decimal Total { get; set; }
        public bool PagoPendiente { get; set; }
        public DateTime? FechaLimitePago { get; set; }
        
    }

    public class CreatePaymentCommandHandler : IRequestHandler<CreatePaymentCommand, PaymentDto>
    {
        readonly IPaymentRepository paymentRepository;
        readonly IMapper mapper;
        readonly UserManager<Core.Entities.User> userManager;
        
        public CreatePaymentCommandHandler(IMapper mapper, UserManager<Core.Entities.User> userManager, IPaymentRepository paymentRepository)
        {
            this.mapper = mapper;
            this.userManager = userManager;
            this.paymentRepository = paymentRepository;
           
        }

        public async ValueTask<PaymentDto> Handle(CreatePaymentCommand request, CancellationToken cancellationToken)
        {
            var entity = mapper.Map<Core.Entities.Payment>(request);
            // The entity returned by the repository is mapped, not the one built above, so any
            // values the repository sets appear in the DTO.
            var result= await paymentRepository.CreatePayment(entity);
            return mapper.Map<PaymentDto>(result);
        }
    }
}
