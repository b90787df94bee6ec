/*
 * Entity Framework Core model snapshot linked to ApplicationDbContext by the DbContext attribute;
 * this partial declaration holds only a parameterless constructor.
 */
using MideLix.Infrastructure.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace MideLix.Infrastructure.Migrations;

[DbContext(typeof(ApplicationDbContext))]
internal partial class ApplicationDbContextModelSnapshot : ModelSnapshot
{
    public ApplicationDbContextModelSnapshot()
    {
    }
}
