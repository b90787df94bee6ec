/*
 * Holds an id, a Descripcion text and an Activo flag.
 */
namespace MideLix.Application.Dtos;

public class MotivoConsultaDto
{
    public int Id { get; set; }

    public string Descripcion { get; set; } = null!;

    public bool Activo { get; set; }
}
