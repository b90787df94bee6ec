/*
 * Updates a property request. The command first runs through the calculation engine, which returns
 * the entity to store. That entity goes to the repository's UpdateRequest, and the entity it
 * returns is mapped to a RequestDto. Unlike creation, no user is looked up or attached here.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Application.Interfaces.Services;
using MideLix.Core.Repositories;
using Mediator;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Request.Commands
{
    public class UpdateRequestCommandHandler : IRequestHandler<UpdateRequestCommand, RequestDto>
    {

        private readonly IRequestRepository requestRepository;
        private readonly IMapper mapper;
        private readonly IRequestCalculationEngineService requestCalculationEngineService;

        public UpdateRequestCommandHandler(IRequestRepository requestRepository, IMapper mapper, IRequestCalculationEngineService requestCalculationEngineService)
        {
            this.requestRepository = requestRepository;
            this.mapper = mapper;
            this.requestCalculationEngineService = requestCalculationEngineService;
        }

        public async ValueTask<RequestDto> Handle(UpdateRequestCommand request, CancellationToken cancellationToken)
        {
            // The repository receives the engine's output, not the raw command.
            var result = await requestCalculationEngineService.HandleRequest(request);

            result = await requestRepository.UpdateRequest(result);

            return mapper.Map<RequestDto>(result);
        }

    }
}
