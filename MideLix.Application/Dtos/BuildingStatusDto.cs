/*
 * Holds an id, a Status text and two decimals, Ponderation and Additional.
 */
namespace MideLix.Application.Dtos;

public class BuildingStatusDto
{
    public int Id { get; set; }

    public string Status { get; set; } = null!;

    public decimal Ponderation { get; set; }

    public decimal Additional { get; set; }

}
