/*
 * Stores one range row with nullable RangoMin and RangoMax bounds and a PorcOper value for that
 * range.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

public class ArancelNotarios : AuditableEntity
{
    public decimal? RangoMin { get; set; }
    public decimal? RangoMax { get; set; }
    public decimal? PorcOper { get; set; }
}
