/*
 * Returns MotivoConsulta entries as SelectDto items. The query's optional Id chooses between
 * fetching one entry and fetching them all. Both branches return a list, so callers handle one
 * shape.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;
public class GetMotivoConsultaQuery : IRequest<List<SelectDto>>
{
    /// <summary>
    /// Only null selects the full list. Any value, including 0, takes the single-entry path.
    /// </summary>
    public int? Id { get; set; }
}

public class GetMotivoConsultaQueryHandler : IRequestHandler<GetMotivoConsultaQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetMotivoConsultaQueryHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetMotivoConsultaQuery request, CancellationToken cancellationToken)
    {
        if (request.Id.HasValue)
        {
            var entity = await catalogRepository.GetMotivoConsultas(request.Id.Value);

            // The one fetched entity is mapped on its own and wrapped in a one-element list, so it
            // matches the type of the full-list branch.
            var data = mapper.Map<SelectDto>(entity);
            return new List<SelectDto> { data };
        }
        else
        {
            var query = await catalogRepository.GetMotivoConsultas();

            return mapper.Map<List<SelectDto>>(query);
        }
    }
}
