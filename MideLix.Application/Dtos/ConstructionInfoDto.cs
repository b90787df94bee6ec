/*
 * Holds one id and nullable decimal figures: InConstructionProcess and a set of areas, each named
 * with an M2 suffix. Null keeps an unset figure apart from a zero one.
 */
namespace MideLix.Application.Dtos;

public class ConstructionInfoDto
{
    public int Id { get; set; }

    public decimal? InConstructionProcess { get; set; }

    public decimal? CocheraM2 { get; set; }

    public decimal? PorcheM2 { get; set; }

    public decimal? PasilloM2 { get; set; }

    public decimal? TerrazaM2 { get; set; }

    public decimal? UtileriaM2 { get; set; }

    public decimal? VoladosM2 { get; set; }

    public decimal? TejabanesM2 { get; set; }

    public decimal? AlbercaM2 { get; set; }

    public decimal? MallasombraM2 { get; set; }
}
