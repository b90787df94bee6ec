/*
 * Describes a plan type by id and description, with ShowEdit and Deleted flags.
 */
namespace MideLix.Application.Dtos;
public class TipoPlanDto
{
    public int Id { get; set; }

    public string Descripcion { get; set; }

    public bool ShowEdit { get; set; }

    public bool Deleted { get; set; }
}
