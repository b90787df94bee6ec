/*
 * Holds optional RangoMin and RangoMax bounds with an optional Value, all nullable decimals.
 */
namespace MideLix.Application.Dtos;

public class ArancelRegistroDto
{
    public decimal? RangoMin { get; set; }

    public decimal? RangoMax { get; set; }

    public decimal? Value { get; set; }
}
