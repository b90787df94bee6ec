/*
 * Holds eight nullable figures for one Request, linked by RequestId, matching
 * ValoresAcuerdoCategoriaComercialCatastral except for the type of PrecioM2Terreno.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

public class ValoresAcuerdoColoniaComercialCatastral : AuditableEntity
{
    /// <summary>
    /// Unlike the other figures this is int?, so a decimal such as 1234.56 needs an explicit cast
    /// and becomes 1234.
    /// </summary>
    public int? PrecioM2Terreno { get; set; }
    public decimal? PrecioM2TerrenoInmueble { get; set; }
    public decimal? PrecioM2Construccion { get; set; }
    public decimal? PrecioM2ConstruccionInmueble { get; set; }
    public decimal? ValorTotalPropiedad { get; set; }
    public decimal? ValorMinimoRecomendado { get; set; }
    public decimal? ValorMaximoRecomendado { get; set; }
    public decimal? ValorCasoRenta { get; set; }

    public int RequestId { get; set; }
    public Request? Request { get; set; }
}
