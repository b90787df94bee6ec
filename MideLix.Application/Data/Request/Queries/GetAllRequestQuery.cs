/*
 * Carries no filters. Sending it returns the requests from GetAll as RequestDtos.
 */
using MideLix.Application.Dtos;
using Mediator;
using System.Collections.Generic;

namespace MideLix.Application.Data.Request.Queries
{
    public class GetAllRequestQuery : IRequest<List<RequestDto>> 
    {
    }
}
