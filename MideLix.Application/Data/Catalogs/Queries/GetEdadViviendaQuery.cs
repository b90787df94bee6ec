/*
 * Returns the dwelling-age catalog as select options: the parameterless request reaches this
 * handler, which loads the list from the catalog repository and maps it to SelectDto items.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetEdadViviendaQuery : IRequest<List<SelectDto>>
{
}

public class GetEdadViviendaHandler : IRequestHandler<GetEdadViviendaQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetEdadViviendaHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetEdadViviendaQuery request, CancellationToken cancellationToken)
    {
        // The local tipoInmuebles holds the dwelling-age entries; they are mapped unchanged and in
        // the repository's order.
        var tipoInmuebles = await catalogRepository.GetEdadViviendaList();

        return mapper.Map<List<SelectDto>>(tipoInmuebles);
    }
}
