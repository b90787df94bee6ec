/*
 * Repeats the ConstruccionAdicional fields as a separate row for the same Request. Request exposes
 * it through its own ConstruccionAdicionalCatastral reference, so these areas can differ from the
 * ConstruccionAdicional ones.
 */
namespace MideLix.Core.Entities;
using MideLix.Core.Common;

public class ConstruccionAdicionalCatastral : AuditableEntity
{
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
