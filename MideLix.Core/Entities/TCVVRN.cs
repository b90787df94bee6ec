/*
 * Holds a decimal per additional construction type, from Cochera to Alberca, on a row described by
 * a Tipo string and an integer Categoria.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

//TCVVRN TotalConstruccion-VidaUtilVRN
public class TCVVRN : AuditableEntity
{
    public string Tipo { get; set; }
    public int Categoria { get; set; }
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
