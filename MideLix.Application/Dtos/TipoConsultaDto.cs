/*
 * Describes a consultation type as a set of display switches: ShowPropValue, ShowMinPropValue,
 * ShowMaxPropValue, ShowRentValue, ShowCatValue, ShowEscValue and ShowGraphs each turn one part of
 * the result on or off, plus a Deleted flag.
 */
namespace MideLix.Application.Dtos;
public class TipoConsultaDto
{
    public int Id { get; set; }

    public string Description { get; set; }

    public bool ShowPropValue { get; set; }

    public bool ShowMinPropValue { get; set; }

    public bool ShowMaxPropValue { get; set; }

    public bool ShowRentValue { get; set; }

    public bool ShowCatValue { get; set; }

    public bool ShowEscValue { get; set; }

    public bool ShowGraphs { get; set; }

    public bool Deleted { get; set; }
}
