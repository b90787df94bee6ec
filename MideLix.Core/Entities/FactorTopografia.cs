/*
 * Gives a ValorPorcentaje for the range from PorcentajeMinimo to PorcentajeMaximo under one
 * CondicionTopografica, linked by IdCondicionTopografia. Request refers to a row through
 * IdFactorTopografia.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class FactorTopografia : AuditableEntity
{
    public int IdCondicionTopografia { get; set; }
    public decimal PorcentajeMinimo { get; set; } // .05 = 5%
    public decimal PorcentajeMaximo { get; set; } // .05 = 5%
    public decimal ValorPorcentaje { get; set; } // .05 = 5%
    public CondicionTopografica CondicionTopografica { get; set; }

    public virtual ICollection<Request>? Request { get; set; }
}
