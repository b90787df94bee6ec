/*
 * Holds optional square-metre figures for each additional construction type, from garage to pool,
 * for the single Request identified by RequestId. A null area means no figure was given, and
 * callers must tell that apart from zero.
 */
namespace MideLix.Core.Entities;
using MideLix.Core.Common;

public class ConstruccionAdicional : AuditableEntity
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
