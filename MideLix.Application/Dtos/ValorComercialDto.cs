/*
 * Holds valuation figures for a property, all nullable decimals so a missing figure stays null
 * rather than zero: per-square-metre land and construction prices, the total value with
 * recommended minimum and maximum, a rent value, and the minimum, maximum and average land price
 * per square metre. RequestDto uses it for both commercial and catastral results.
 */
namespace MideLix.Application.Dtos;
public class ValorComercialDto
{
    public int Id { get; set; }

    public decimal? PrecioM2Terreno { get; set; }

    public decimal? PrecioM2TerrenoInmueble { get; set; }

    public decimal? PrecioM2Construccion { get; set; }

    public decimal? PrecioM2ConstruccionInmueble { get; set; }

    public decimal? PrecioM2ConstruccionInmuebleTotal { get; set; }

    public decimal? ValorTotalPropiedad { get; set; }

    public decimal? ValorMinimoRecomendado { get; set; }

    public decimal? ValorMaximoRecomendado { get; set; }

    public decimal? ValorCasoRenta { get; set; }

    public decimal? PrecioMinM2Terreno { get; set; }

    public decimal? PrecioMaxM2Terreno { get; set; }

    public decimal? PromedioM2Terreno { get; set; }
}
