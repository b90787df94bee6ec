/*
 * Returns the topographic-condition catalog as select options: the parameterless request reaches
 * this handler, which loads the list from the catalog repository and maps it to SelectDto items.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetCondicionTopograficaQuery : IRequest<List<SelectDto>>
{
}

public class GetCondicionTopograficaHandler : IRequestHandler<GetCondicionTopograficaQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetCondicionTopograficaHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetCondicionTopograficaQuery request, CancellationToken cancellationToken)
    {
        // The local tipoInmuebles holds topographic-condition entries; the list is mapped
        // unchanged, keeping the repository's order.
        var tipoInmuebles = await catalogRepository.GetCondicionTopograficaList();

        return mapper.Map<List<SelectDto>>(tipoInmuebles);
    }
}
