/*
 * Pairs a CountryId with its Pais text, kept as a string.
 */
namespace MideLix.Application.Dtos;

public class PaisDto
{
    public int CountryId { get; set; }

    public string Pais { get; set; }
}
