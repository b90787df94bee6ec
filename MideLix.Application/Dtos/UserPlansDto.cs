/*
 * Holds a user's plan allowance: optional certificate and month counts and an EndDate kept as a
 * string, which must be parsed before comparing dates.
 */
namespace MideLix.Application.Dtos;
public class UserPlansDto
{
    public int Id { get; set; }

    public int? AvailableCertificates { get; set; }

    public int? MonthsAvailable { get; set; }

    public string EndDate { get; set; }
}
