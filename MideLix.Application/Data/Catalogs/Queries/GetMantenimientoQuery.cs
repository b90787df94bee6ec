/*
 * Declares a parameterless Mediator query for the Mantenimiento catalog, together with its
 * handler. The handler awaits the repository list and maps it through AutoMapper into SelectDto
 * items.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetMantenimientoQuery : IRequest<List<SelectDto>> { }

public class GetMantenimientoHandler : IRequestHandler<GetMantenimientoQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetMantenimientoHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetMantenimientoQuery request, CancellationToken cancellationToken)
    {
        // There are no request fields, so every call returns the whole Mantenimiento list.
        var query = await catalogRepository.GetMantenimientoList();

        return mapper.Map<List<SelectDto>>(query);
    }
}
