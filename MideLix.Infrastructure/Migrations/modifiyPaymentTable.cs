/*
 * Schema migration for the Payments table: Up adds a nullable date column and a non-null boolean
 * column, and Down drops both again so the schema returns to its prior state.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using MideLix.Infrastructure.Persistence;

#nullable disable

namespace MideLix.Infrastructure.Migrations
{
    public partial class modifiyPaymentTable : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows simply hold null and need no backfill.
            migrationBuilder.AddColumn<DateTime>(
                name: "FechaLimitePago",
                table: "Payments",
                type: "datetime(6)",
                nullable: true);

            // Non-null, so the default false fills every existing row when the column is added.
            migrationBuilder.AddColumn<bool>(
                name: "PagoPendiente",
                table: "Payments",
                type: "tinyint(1)",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards any values stored in them.
            migrationBuilder.DropColumn(
                name: "FechaLimitePago",
                table: "Payments");

            migrationBuilder.DropColumn(
                name: "PagoPendiente",
                table: "Payments");
        }
    }
}
