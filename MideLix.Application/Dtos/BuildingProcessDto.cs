/*
 * Holds an id, a ProcessStatus text and two decimals, Progress and CommercialProgress.
 */
namespace MideLix.Application.Dtos;

public class BuildingProcessDto
{
    public int Id { get; set; }

    public string ProcessStatus { get; set; } = null!;

    public decimal Progress { get; set; }

    public decimal CommercialProgress { get; set; }

}
