/*
 * Declares a parameterless Mediator query for the InstalacionEspecial catalog, together with its
 * handler. The handler awaits the repository list and uses AutoMapper to convert each entry into a
 * SelectDto.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetInstalacionEspecialQuery : IRequest<List<SelectDto>> { }

public class GetInstalacionEspecialHandler : IRequestHandler<GetInstalacionEspecialQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetInstalacionEspecialHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetInstalacionEspecialQuery request, CancellationToken cancellationToken)
    {
        // The query has no fields to filter on, so the full InstalacionEspecial list is always
        // returned.
        var query = await catalogRepository.GetInstalacionEspecialList();

        return mapper.Map<List<SelectDto>>(query);
    }
}
