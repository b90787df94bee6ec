/*
 * Returns TipoConsulta records as SelectDto items, taking the same repository calls as the DTO
 * variant but mapping to the lighter select shape. An optional Id narrows the result to one
 * record.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;
public class GetTipoConsultaQuery : IRequest<List<SelectDto>>
{
    public int? Id { get; set; }
}

public class GetTipoConsultaQueryHandler : IRequestHandler<GetTipoConsultaQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetTipoConsultaQueryHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetTipoConsultaQuery request, CancellationToken cancellationToken)
    {
        if (request.Id.HasValue)
        {
            // The early return skips the full-list fetch. A result for an Id always holds exactly
            // one element.
            var entity = await catalogRepository.GetTipoConsulta(request.Id.Value);
            return new List<SelectDto> { mapper.Map<SelectDto>(entity) };
        }

        // This is reached only when Id is null. The awaited list is mapped in one call.
        return mapper.Map<List<SelectDto>>(await catalogRepository.GetTipoConsultas());
    }
}
