/*
 * Declares a parameterless Mediator query for the InfraestructuraServicios catalog, together with
 * its handler. The handler awaits the repository list and uses AutoMapper to convert every entry
 * into a SelectDto.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetInfraestructuraServiciosQuery : IRequest<List<SelectDto>> { }

public class GetInfraestructuraServiciosHandler : IRequestHandler<GetInfraestructuraServiciosQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetInfraestructuraServiciosHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetInfraestructuraServiciosQuery request, CancellationToken cancellationToken)
    {
        // The request has no filter, so every call returns the whole catalog. The mapping needs a
        // configured AutoMapper map to SelectDto.
        var query = await catalogRepository.GetInfraestructuraServiciosList();

        return mapper.Map<List<SelectDto>>(query);
    }
}
