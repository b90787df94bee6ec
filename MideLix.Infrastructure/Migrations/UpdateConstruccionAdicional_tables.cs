/*
 * Applies one schema change and can reverse it: Up adds a nullable AlbercaM2 decimal column to
 * four construction tables and removes the Activo column from MotivoConsulta, while Down drops
 * those four columns and re-adds Activo. Up and Down must stay mirror images so a rollback leaves
 * the schema as it was.
 */
using MideLix.Infrastructure.Persistence;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace MideLix.Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20220829183953_UpdateConstruccionAdicional_tables")]
    public partial class UpdateConstruccionAdicional_tables : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows already in the table stay valid without a value; these first three
            // tables use decimal(65,30).
            migrationBuilder.AddColumn<decimal>(
                name: "AlbercaM2",
                table: "ConstruccionProcesoCatastral",
                type: "decimal(65,30)",
                nullable: true);

            migrationBuilder.AddColumn<decimal>(
                name: "AlbercaM2",
                table: "ConstruccionProceso",
                type: "decimal(65,30)",
                nullable: true);

            migrationBuilder.AddColumn<decimal>(
                name: "AlbercaM2",
                table: "ConstruccionAdicionalCatastral",
                type: "decimal(65,30)",
                nullable: true);

            // Unlike the other three, this column is decimal(15,2): at most 13 integer digits and
            // 2 decimal places.
            migrationBuilder.AddColumn<decimal>(
                name: "AlbercaM2",
                table: "ConstruccionAdicional",
                type: "decimal(15,2)",
                precision: 15,
                scale: 2,
                nullable: true);

            // Dropping the column discards its stored values, and Down cannot bring them back.
            migrationBuilder.DropColumn(
                name: "Activo",
                table: "MotivoConsulta");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "AlbercaM2",
                table: "ConstruccionProcesoCatastral");

            migrationBuilder.DropColumn(
                name: "AlbercaM2",
                table: "ConstruccionProceso");

            migrationBuilder.DropColumn(
                name: "AlbercaM2",
                table: "ConstruccionAdicionalCatastral");

            migrationBuilder.DropColumn(
                name: "AlbercaM2",
                table: "ConstruccionAdicional");

            // Non-nullable, so existing rows need a default: after a rollback every row holds
            // false, whatever it held before Up ran.
            migrationBuilder.AddColumn<bool>(
                name: "Activo",
                table: "MotivoConsulta",
                type: "tinyint(1)",
                nullable: false,
                defaultValue: false);
        }
    }
}
