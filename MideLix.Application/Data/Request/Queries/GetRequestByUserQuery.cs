/*
 * Selects requests by UserId, a string the handler passes unchanged to the repository.
 */
using MideLix.Application.Dtos;
using Mediator;
using System.Collections.Generic;

namespace MideLix.Application.Data.Request.Queries
{
    public class GetRequestByUserQuery : IRequest<List<RequestDto>> 
    {
        public string UserId { get; set; }
    }
}
