/*
 * Creates a PayPal order for a plan, optionally with a code. The handler loads the plan from the
 * catalog repository and loads the code only when CodeId is not -1. It passes both, with the Debug
 * flag, to the PayPal repository's CreateOrder, reads the SDK Order from the response and maps it
 * to an OrderDto with AutoMapper.
 */
using AutoMapper;
using MideLix.Application.Dtos.Paypal;
using MideLix.Core.Repositories;
using Mediator;
using PayPalCheckoutSdk.Orders;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Paypal.Commands
{
    public class CreateOrderCommand : IRequest<OrderDto>
    {
        public int PlanId { get; set; }
        /// <summary>
        /// A value of -1 means no code; any other value, 0 included, triggers a GetCodeById lookup.
        /// </summary>
        public int CodeId { get; set; }          
        public Guid UserId { get; set; }
        public bool Debug { get; set; }
    }

    public class CreateOrderCommandHandler : IRequestHandler<CreateOrderCommand, OrderDto>
    {
        readonly IPaypalRepository paypalRepository;
        readonly ICodeRepository codeRepository;
        readonly ICatalogRepository catalogRepository;

        readonly IMapper mapper;

        public CreateOrderCommandHandler(IPaypalRepository paypalRepository, ICodeRepository codeRepository,
            ICatalogRepository catalogRepository,
            IMapper mapper)
        {
            this.paypalRepository = paypalRepository;
            this.codeRepository = codeRepository;
            this.catalogRepository = catalogRepository;

            this.mapper = mapper;
        }

        public async ValueTask<OrderDto> Handle(CreateOrderCommand request, CancellationToken cancellationToken)
        {            
            var plan = await catalogRepository.GetPlan(request.PlanId);
            Core.Entities.Codes? code = null;
            // For example, CodeId 5 looks up code 5, while -1 skips the lookup and leaves code
            // null.
            if (request.CodeId != -1)
            {
                code = await codeRepository.GetCodeById(request.CodeId);
            }
            
            // Here code may be null, so CreateOrder receives a plan without a code in that case.
            var result= (await paypalRepository.CreateOrder(plan, code, request.Debug)).Result<Order>();
            return mapper.Map<OrderDto>(result);          
        }
    }
}
