/*
 * Identifies by Id the single request that the handler loads and maps.
 */
using MideLix.Application.Dtos;
using Mediator;

namespace MideLix.Application.Data.Request.Queries
{
    public class GetRequestByIdQuery : IRequest<RequestDto> 
    {
        public int Id { get; set; }
    }
}
