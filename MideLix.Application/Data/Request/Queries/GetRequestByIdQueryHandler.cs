/*
 * Fetches one request by Id from the repository and maps it to a RequestDto.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Request.Queries
{
    public class GetRequestByIdQueryHandler : IRequestHandler<GetRequestByIdQuery, RequestDto>
    {

        private readonly IRequestRepository requestRepository;
        private readonly IMapper mapper;

        public GetRequestByIdQueryHandler(IRequestRepository requestRepository, IMapper mapper)
        {
            this.requestRepository = requestRepository;
            this.mapper = mapper;
        }

        public async ValueTask<RequestDto> Handle(GetRequestByIdQuery request, CancellationToken cancellationToken)
        {
            var result = await requestRepository.GetById(request.Id);

            // No not-found check is made here. The repository's result goes straight to the
            // mapper.
            return mapper.Map<RequestDto>(result);
        }

    }
}
