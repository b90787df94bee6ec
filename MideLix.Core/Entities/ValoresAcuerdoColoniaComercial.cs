/*
 * Holds twelve nullable decimal price and value figures for one Request, linked by RequestId, with
 * the same members and types as ValoresAcuerdoCategoriaComercial, so values copy across field by
 * field.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

public class ValoresAcuerdoColoniaComercial : AuditableEntity
{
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

    public int RequestId { get; set; }
    /// <summary>
    /// Request may be null even though RequestId, a non-nullable int, always holds a number.
    /// </summary>
    public Request? Request { get; set; }
}
