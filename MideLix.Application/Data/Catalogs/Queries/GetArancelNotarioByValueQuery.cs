/*
 * Looks up a single notary fee record by a decimal value and returns it mapped to an
 * ArancelRegistroDto, skipping the repository when the value is not positive.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetArancelNotarioByValueQuery : IRequest<ArancelRegistroDto>
{
    public decimal Value { get; set; }
}

public class GetArancelNotarioByValueQueryHandler : IRequestHandler<GetArancelNotarioByValueQuery, ArancelRegistroDto>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetArancelNotarioByValueQueryHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<ArancelRegistroDto> Handle(GetArancelNotarioByValueQuery request, CancellationToken cancellationToken)
    {
        // Only a positive Value reaches GetArancelNotarios; zero or a negative value yields a
        // fresh, empty ArancelNotarios entity, so the caller gets a DTO of default values rather
        // than a lookup result.
        var arancelNotario = request.Value > 0 ? await catalogRepository.GetArancelNotarios(request.Value) : new Core.Entities.ArancelNotarios();

        return mapper.Map<ArancelRegistroDto>(arancelNotario);
    }
}
