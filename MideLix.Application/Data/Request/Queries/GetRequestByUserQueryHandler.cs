/*
 * Lists the requests belonging to a user. The query's UserId goes to the repository's GetByUser,
 * and the returned collection is mapped to a list of RequestDto.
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
    public class GetRequestByUserQueryHandler : IRequestHandler<GetRequestByUserQuery, List<RequestDto>>
    {

        private readonly IRequestRepository requestRepository;
        private readonly IMapper mapper;

        public GetRequestByUserQueryHandler(IRequestRepository requestRepository, IMapper mapper)
        {
            this.requestRepository = requestRepository;
            this.mapper = mapper;
        }

        public async ValueTask<List<RequestDto>> Handle(GetRequestByUserQuery request, CancellationToken cancellationToken)
        {
            // UserId is passed as given, with no parsing or user lookup here.
            var requests = await requestRepository.GetByUser(request.UserId);

            return mapper.Map<List<RequestDto>>(requests);
        }

    }
}
