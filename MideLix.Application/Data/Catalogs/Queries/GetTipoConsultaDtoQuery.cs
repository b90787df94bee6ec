/*
 * Returns TipoConsulta records as full TipoConsultaDto objects rather than SelectDto items. An
 * optional Id chooses between one record and all records. Both paths return a list, so callers
 * always iterate the result.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;
public class GetTipoConsultaDtoQuery : IRequest<List<TipoConsultaDto>>
{
    /// <summary>
    /// A null Id returns every record. Any value, 0 included, asks the repository for that single
    /// record.
    /// </summary>
    public int? Id { get; set; }
}

public class GetTipoConsultaDtoHandler : IRequestHandler<GetTipoConsultaDtoQuery, List<TipoConsultaDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetTipoConsultaDtoHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<TipoConsultaDto>> Handle(GetTipoConsultaDtoQuery request, CancellationToken cancellationToken)
    {
        if (request.Id.HasValue)
        {
            var entity = await catalogRepository.GetTipoConsulta(request.Id.Value);

            // The single entity is mapped to the DTO and wrapped in a one-element list so it
            // matches the return type of the full-list branch.
            var data = mapper.Map<TipoConsultaDto>(entity);
            return new List<TipoConsultaDto> { data };
        }
        else
        {
            var query = await catalogRepository.GetTipoConsultas();
            return mapper.Map<List<TipoConsultaDto>>(query);
        }
    }
}
