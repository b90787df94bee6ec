/*
 * Returns TipoPlan records as full TipoPlanDto objects. An optional Id chooses between fetching
 * one plan type and fetching all of them. Both branches return a list, so callers do not need a
 * separate single-item path.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;
public class GetTipoPlanDtoQuery : IRequest<List<TipoPlanDto>>
{
    /// <summary>
    /// Only null returns the full list. An Id of 0 still asks the repository for a single record.
    /// </summary>
    public int? Id { get; set; }
}

public class GetTipoPlanDtoHandler : IRequestHandler<GetTipoPlanDtoQuery, List<TipoPlanDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetTipoPlanDtoHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<TipoPlanDto>> Handle(GetTipoPlanDtoQuery request, CancellationToken cancellationToken)
    {
        if (request.Id.HasValue)
        {
            var entity = await catalogRepository.GetTipoPlan(request.Id.Value);

            // The one entity is mapped and wrapped in a one-element list to match the return type
            // of the full-list branch.
            var data = mapper.Map<TipoPlanDto>(entity);
            return new List<TipoPlanDto> { data };
        }
        else
        {
            var query = await catalogRepository.GetTipoPlans();
            return mapper.Map<List<TipoPlanDto>>(query);
        }
    }
}
