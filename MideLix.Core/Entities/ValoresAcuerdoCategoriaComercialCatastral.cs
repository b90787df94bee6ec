/*
 * Holds eight nullable decimal price and value figures for one Request, linked by RequestId; it is
 * ValoresAcuerdoCategoriaComercial without the min, max, average and total fields.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

public class ValoresAcuerdoCategoriaComercialCatastral : AuditableEntity
{
    public decimal? PrecioM2Terreno { get; set; }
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
