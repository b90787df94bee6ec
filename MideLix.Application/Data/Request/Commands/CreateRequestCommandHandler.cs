/*
 * Creates a request in a fixed order. The calculation engine turns the command into the entity to
 * save, and Identity's UserManager finds the owner by the email in the command's User field. That
 * user is attached, and the repository saves the entity. The saved entity the repository returns
 * is mapped to the RequestDto sent back.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Application.Interfaces.Services;
using MideLix.Core.Repositories;
using FluentValidation;
using Mediator;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Request.Commands
{
    public class CreateRequestCommandHandler : IRequestHandler<CreateRequestCommand, RequestDto>
    {

        private readonly IRequestRepository requestRepository;
        private readonly IRequestCalculationEngineService requestCalculationEngineService;
        private readonly IMapper mapper;
        private readonly UserManager<Core.Entities.User> userManager;

        public CreateRequestCommandHandler(IRequestRepository requestRepository, IRequestCalculationEngineService requestCalculationEngineService, IMapper mapper, UserManager<Core.Entities.User> userManager)
        {
            this.requestRepository = requestRepository;
            this.mapper = mapper;
            this.userManager = userManager;
            this.requestCalculationEngineService = requestCalculationEngineService;
        }

        public async ValueTask<RequestDto> Handle(CreateRequestCommand request, CancellationToken cancellationToken)
        {
            var createRequest = await requestCalculationEngineService.HandleRequest(request);
            // FindByEmailAsync yields null when no account has that email, and the entity is then
            // saved with no user attached.
            var user = await userManager.FindByEmailAsync(request.User);
            createRequest.User = user;
            // The user is attached before this call, so the repository receives the entity with
            // its user already set.
            createRequest = await requestRepository.CreateRequest(createRequest);

            return mapper.Map<RequestDto>(createRequest);
        }

    }
}
