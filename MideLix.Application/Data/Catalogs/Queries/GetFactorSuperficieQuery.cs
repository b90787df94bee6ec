using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Queries;

/// <summary>
/// Declares a parameterless request answered with a list of SelectDto items.
/// </summary>
public class GetFactorSuperficieQuery : IRequest<List<SelectDto>>
{
}
