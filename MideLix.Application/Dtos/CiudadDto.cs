/*
 * Holds an id, optional CountryID and RegionID, and optional Text, Latitude, Longitude and
 * TimeZone, the last four as strings.
 */
using System;

namespace MideLix.Application.Dtos;

public class CiudadDto
{
    public int Id { get; set; }

    public int? CountryID { get; set; }

    public int? RegionID { get; set; }

    public string? Text { get; set; }

    public string? Latitude { get; set; }

    public string? Longitude { get; set; }

    public string? TimeZone { get; set; }
}
