/*
 * Declares an EF Core migration bound to ApplicationDbContext, whose Migration attribute
 * identifier sets its order and is recorded once applied.
 */
using MideLix.Infrastructure.Persistence;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace MideLix.Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20220824195327_AddMotivoConsulta")]
    public partial class AddMotivoConsulta : Migration
    {
        /// <summary>
        /// EF Core creates migration instances through a public parameterless constructor, so keep
        /// this signature.
        /// </summary>
        public AddMotivoConsulta()
        {
        }
    }
}
