/*
 * Holds one decimal per kind of extra construction; its nine members match the nine Finished and
 * InConstruction extra areas of RequestDto, such as Cochera with Garage and Alberca with Pool.
 */
namespace MideLix.Application.Dtos;
public class TCVVRNDto
{
    public int Id { get; set; }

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
