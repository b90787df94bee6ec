/*
 * Holds a code with its creation time and author, an integer Discount, an optional start and end
 * date, a ValidUses count and an Active flag.
 */
using System;

namespace MideLix.Application.Dtos;

public class CodeDto
{
    public int Id { get; set; }

    public DateTime CreatedAt { get; set; }

    public string CreatedBy { get; set; } = null!;

    public string Code { get; set; } = null!;

    public int Discount { get; set; }

    public DateTime? StartDate { get; set; }

    public DateTime? EndDate { get; set; }

    public short ValidUses { get; set; }

    public bool Active { get; set; }
}
