/*
 * Returns TipoPlan records as SelectDto items for selection lists. An optional Id narrows the
 * result to one record, using the same repository calls as the TipoPlanDto variant.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;
public class GetTipoPlanQuery : IRequest<List<SelectDto>>
{
    public int? Id { get; set; }
}

public class GetTipoPlanQueryHandler : IRequestHandler<GetTipoPlanQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetTipoPlanQueryHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetTipoPlanQuery request, CancellationToken cancellationToken)
    {
        if (request.Id.HasValue)
        {
            // When Id is set, the full list is never fetched. The result always has exactly one
            // element, whatever the mapper produces.
            var entity = await catalogRepository.GetTipoPlan(request.Id.Value);
            return new List<SelectDto> { mapper.Map<SelectDto>(entity) };
        }

        // This is reached only for a null Id. The whole awaited list is mapped in one call.
        return mapper.Map<List<SelectDto>>(await catalogRepository.GetTipoPlans());
    }
}
