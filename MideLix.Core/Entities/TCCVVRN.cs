/*
 * Holds, for one integer Categoria, a decimal per construction type from the main Construccion
 * through Alberca. It covers the same additional types as TCVVRN, but only this table has a
 * Construccion column and only TCVVRN has a Tipo.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

//TCCVVRN --- TotalConstruccion-CoefMatConstruccion-CoefVidaUtilVRN
public class TCCVVRN : AuditableEntity
{
    public int Categoria { get; set; }
    public decimal Construccion { get; set; }
    public decimal Cochera { get; set; }
    public decimal Porche { get; set; }
    public decimal Terraza { get; set; }
    public decimal Pasillo { get; set; }
    public decimal Utileria { get; set; }
    public decimal Volados { get; set; }
    public decimal Tejaban { get; set; }
    public decimal Mallasombra { get; set; }
    public decimal Alberca { get; set; }
}
