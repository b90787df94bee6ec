/*
 * Gives an Entity Framework Core migration class an empty public parameterless constructor.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace MideLix.Infrastructure.Migrations
{
    public partial class UpdateConstruccionAdicional_tables : Migration
    {
        /// <summary>
        /// The body is empty, so creating the migration does no setup.
        /// </summary>
        public UpdateConstruccionAdicional_tables()
        {
        }
    }
}
