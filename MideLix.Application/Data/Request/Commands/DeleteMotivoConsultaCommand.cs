/*
 * Names by Id the MotivoConsulta record that the delete handler removes.
 */
using MideLix.Core.Entities;
using Mediator;

namespace MideLix.Application.Data.Request.Commands
{
    public class DeleteMotivoConsultaCommand : IRequest<bool>
    {
        public int Id { get; set; }
    }
}
