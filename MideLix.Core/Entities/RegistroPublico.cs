/*
 * Stores one range row with nullable RangoMin and RangoMax bounds alongside a MontoOperacion
 * amount.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class RegistroPublico : AuditableEntity
{
    public decimal? RangoMin { get; set; }
    public decimal? RangoMax { get; set; }
    public decimal? MontoOperacion { get; set; }
}
