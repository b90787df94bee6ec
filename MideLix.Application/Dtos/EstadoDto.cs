/*
 * Holds an id with an optional CountryId and optional Text.
 */
namespace MideLix.Application.Dtos;

public class EstadoDto
{
    public int Id { get; set; }

    public int? CountryId { get; set; }

    public string? Text { get; set; }
}
