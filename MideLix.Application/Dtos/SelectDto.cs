/*
 * Holds an id and a text, the pair a selection list needs for each option.
 */
namespace MideLix.Application.Dtos;
public class SelectDto
{
    public int Id { get; set; }

    public string Text { get; set; }
}
