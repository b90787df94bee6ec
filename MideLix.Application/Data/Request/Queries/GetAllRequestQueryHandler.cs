/*
 * Loads requests through the repository's GetAll and maps the collection to a list of RequestDto
 * in one AutoMapper call.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Request.Queries
{
    public class GetAllRequestQueryHandler : IRequestHandler<GetAllRequestQuery, List<RequestDto>>
    {

        private readonly IRequestRepository requestRepository;
        private readonly IMapper mapper;

        public GetAllRequestQueryHandler(IRequestRepository requestRepository, IMapper mapper)
        {
            this.requestRepository = requestRepository;
            this.mapper = mapper;
        }

        public async ValueTask<List<RequestDto>> Handle(GetAllRequestQuery request, CancellationToken cancellationToken)
        {
            // No filtering, paging or per-user scoping happens here. The result holds whatever
            // GetAll returns.
            var requests = await requestRepository.GetAll();

            return mapper.Map<List<RequestDto>>(requests);
        }

    }
}
