/*
 * Carries the Id, new Descripcion and Activo flag of a MotivoConsulta. Activo defaults to false if
 * omitted.
 */
using MideLix.Application.Dtos;
using Mediator;

namespace MideLix.Application.Data.Request.Commands
{
    public class UpdateMotivoConsultaCommand : IRequest<MotivoConsultaDto>
    {
        public int Id { get; set; }
        public string Descripcion { get; set; }
        public bool Activo { get; set; }
    }
}
