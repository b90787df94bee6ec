using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;
/// <summary>
/// Pick list form of the consultation types, filtered to one when Id is set.
/// </summary>
public class GetTipoConsultaQuery : IRequest<List<SelectDto>>
{
    public int? Id { get; set; }
}
