/*
 * Holds an id and its Rango value, kept as a string.
 */
namespace MideLix.Application.Dtos;

public class FactorTopografiaDto
{
    public int Id { get; set; }

    public string Rango { get; set; }
}
