using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;
/// <summary>
/// Pick list form of the plan types, narrowed to one when Id is set.
/// </summary>
public class GetTipoPlanQuery : IRequest<List<SelectDto>>
{
    public int? Id { get; set; }
}
