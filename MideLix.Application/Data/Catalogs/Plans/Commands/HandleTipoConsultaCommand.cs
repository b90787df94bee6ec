/*
 * Saves a consultation type. The handler maps the command onto a TipoConsulta entity and calls
 * Create when Id is 0, UpdateTipoConsulta otherwise. It then maps whatever the repository returns
 * back to a TipoConsultaDto.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Plans.Commands;

/// <summary>
/// Creates the consultation type when Id is 0; otherwise updates it, or deletes it when Deleted is
/// set.
/// </summary>
public class HandleTipoConsultaCommand : IRequest<TipoConsultaDto>
{
    public int Id { get; set; }
    public string Description { get; set; }
    public bool ShowPropValue { get; set; }
    public bool ShowMinPropValue { get; set; }
    public bool ShowMaxPropValue { get; set; }
    public bool ShowRentValue { get; set; }
    public bool ShowCatValue { get; set; }
    public bool ShowEscValue { get; set; }
    public bool ShowGraphs { get; set; }
    /// <summary>
    /// Mapped onto the entity like the other fields; the handler has no branch of its own for it.
    /// </summary>
    public bool Deleted { get; set; }
}

public class HandleTipoConsultaCommandHandler : IRequestHandler<HandleTipoConsultaCommand, TipoConsultaDto>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public HandleTipoConsultaCommandHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<TipoConsultaDto> Handle(HandleTipoConsultaCommand request, CancellationToken cancellationToken)
    {
        var tipoConsulta = mapper.Map<TipoConsulta>(request);
        // Id 0 marks a new record. Any other Id, including one sent with Deleted true, goes to
        // UpdateTipoConsulta, so no separate delete call is made here.
        tipoConsulta = request.Id == 0 ? await catalogRepository.Create(tipoConsulta) : await catalogRepository.UpdateTipoConsulta(tipoConsulta);
        return mapper.Map<TipoConsultaDto>(tipoConsulta);
    }
}
