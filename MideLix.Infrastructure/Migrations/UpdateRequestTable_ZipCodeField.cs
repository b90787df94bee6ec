/*
 * Schema migration for the Requests table. Up removes the MotivoConsultaId column along with its
 * index and foreign key, makes ZipCode nullable, and links Requests to MotivoConsulta through
 * IdMotivoConsulta instead, with cascade delete. Down undoes these steps in reverse order.
 * IdMotivoConsulta is never added here, so it has to be on Requests before Up runs.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using MideLix.Infrastructure.Persistence;

#nullable disable

namespace MideLix.Infrastructure.Migrations
{
    public partial class UpdateRequestTable_ZipCodeField : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The constraint and the index go first because the database will not drop a column
            // that they still reference.
            migrationBuilder.DropForeignKey(
                name: "FK_Requests_MotivoConsulta_MotivoConsultaId",
                table: "Requests");

            migrationBuilder.DropIndex(
                name: "IX_Requests_MotivoConsultaId",
                table: "Requests");

            migrationBuilder.DropColumn(
                name: "MotivoConsultaId",
                table: "Requests");

            // Only nullability changes here; the type and max length stay the same.
            migrationBuilder.AlterColumn<int>(
                name: "ZipCode",
                table: "Requests",
                type: "int",
                maxLength: 5,
                nullable: true,
                oldClrType: typeof(int),
                oldType: "int",
                oldMaxLength: 5);

            migrationBuilder.CreateIndex(
                name: "IX_Requests_IdMotivoConsulta",
                table: "Requests",
                column: "IdMotivoConsulta");

            // Cascade means that deleting a MotivoConsulta row also deletes the Requests that
            // point to it.
            migrationBuilder.AddForeignKey(
                name: "FK_Requests_MotivoConsulta_IdMotivoConsulta",
                table: "Requests",
                column: "IdMotivoConsulta",
                principalTable: "MotivoConsulta",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_Requests_MotivoConsulta_IdMotivoConsulta",
                table: "Requests");

            migrationBuilder.DropIndex(
                name: "IX_Requests_IdMotivoConsulta",
                table: "Requests");

            // Rows whose ZipCode is null get 0, since the column becomes NOT NULL again.
            migrationBuilder.AlterColumn<int>(
                name: "ZipCode",
                table: "Requests",
                type: "int",
                maxLength: 5,
                nullable: false,
                defaultValue: 0,
                oldClrType: typeof(int),
                oldType: "int",
                oldMaxLength: 5,
                oldNullable: true);

            // Values dropped by Up are not restored; the column comes back nullable and empty.
            migrationBuilder.AddColumn<int>(
                name: "MotivoConsultaId",
                table: "Requests",
                type: "int",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_Requests_MotivoConsultaId",
                table: "Requests",
                column: "MotivoConsultaId");

            // No onDelete is given, so this constraint gets EF Core's default of no action instead
            // of cascade.
            migrationBuilder.AddForeignKey(
                name: "FK_Requests_MotivoConsulta_MotivoConsultaId",
                table: "Requests",
                column: "MotivoConsultaId",
                principalTable: "MotivoConsulta",
                principalColumn: "Id");
        }
    }
}
