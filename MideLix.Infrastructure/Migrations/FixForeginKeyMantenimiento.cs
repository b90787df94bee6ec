/*
 * Moves the Requests-to-Mantenimiento foreign key from the IdFactorSuperficie column to
 * IdMantenimiento and indexes the new column; Down reverses these steps in mirror order.
 */
#nullable disable
#pragma warning disable CA1014, CS1591

using MideLix.Infrastructure.Persistence;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace MideLix.Infrastructure.Migrations;

[DbContext(typeof(ApplicationDbContext))]
[Migration("20220221221453_FixForeginKeyMantenimiento")]
public partial class FixForeginKeyMantenimiento : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropForeignKey(
            name: "FK_Requests_Mantenimiento_IdFactorSuperficie",
            table: "Requests");

        // Indexes IdMantenimiento before the constraint is added, so lookups and joins through the
        // new foreign key column do not scan Requests.
        migrationBuilder.CreateIndex(
            name: "IX_Requests_IdMantenimiento",
            table: "Requests",
            column: "IdMantenimiento");

        migrationBuilder.AddForeignKey(
            name: "FK_Requests_Mantenimiento_IdMantenimiento",
            table: "Requests",
            column: "IdMantenimiento",
            principalTable: "Mantenimiento",
            principalColumn: "IdMantenimiento");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // The constraint goes before its index, as some databases refuse to drop an index a
        // foreign key still uses.
        migrationBuilder.DropForeignKey(
            name: "FK_Requests_Mantenimiento_IdMantenimiento",
            table: "Requests");

        migrationBuilder.DropIndex(
            name: "IX_Requests_IdMantenimiento",
            table: "Requests");

        // Restores the earlier constraint on IdFactorSuperficie; adding it checks existing rows,
        // so every non-null IdFactorSuperficie must match a Mantenimiento key.
        migrationBuilder.AddForeignKey(
            name: "FK_Requests_Mantenimiento_IdFactorSuperficie",
            table: "Requests",
            column: "IdFactorSuperficie",
            principalTable: "Mantenimiento",
            principalColumn: "IdMantenimiento");
    }
}
