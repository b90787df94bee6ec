/*
 * Holds an id, an optional CityId, optional Colonia, ColDatos and Sector texts, and non-nullable
 * decimal ValorM2 and Categoria.
 */
namespace MideLix.Application.Dtos;

public class ColoniaDto
{
    public int Id { get; set; }

    public int? CityId { get; set; }

    public string? Colonia { get; set; }

    public string? ColDatos { get; set; }

    public string? Sector { get; set; }

    public decimal ValorM2 { get; set; }

    public decimal Categoria { get; set; }

}
