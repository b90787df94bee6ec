/*
 * Holds optional decimal areas still under construction for one Request: an overall
 * InConstructionProcess figure plus one field per construction type. Request also carries its own
 * InConstruction-prefixed doubles, and this row is linked to it separately by RequestId.
 */
namespace MideLix.Core.Entities;

using MideLix.Core.Common;

public class ConstruccionProceso: AuditableEntity
{
    public decimal? InConstructionProcess { get; set; }
    public decimal? CocheraM2 { get; set; }
    public decimal? PorcheM2 { get; set; }
    public decimal? PasilloM2 { get; set; }
    public decimal? TerrazaM2 { get; set; }
    public decimal? UtileriaM2 { get; set; }
    public decimal? VoladosM2 { get; set; }
    public decimal? TejabanesM2 { get; set; }
    public decimal? MallasombraM2 { get; set; }
    public decimal? AlbercaM2 { get; set; }
    
    public int RequestId { get; set; }
    public Request Request { get; set; }
}
