/*
 * Undoes a schema change. Raw SQL removes two triggers and the GetColoniaNameByID function, then
 * three tables are dropped and three price columns are removed from
 * ValoresAcuerdoColoniaComercial.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace MideLix.Infrastructure.Migrations
{
    public partial class AddReportTables : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // One string variable is reused and reassigned for each raw statement, and each
            // statement is queued by its own Sql call.
            string reorderActualizationsFunction = @"drop trigger update_comercial_tables;";

            migrationBuilder.Sql(reorderActualizationsFunction);

            reorderActualizationsFunction = @"drop trigger update_comercial_tables_after_update;";

            migrationBuilder.Sql(reorderActualizationsFunction);

            reorderActualizationsFunction = @"drop function GetColoniaNameByID;";

            migrationBuilder.Sql(reorderActualizationsFunction);

            // The table drops run after the raw SQL statements because migration operations
            // execute in the order they are added.
            migrationBuilder.DropTable(
                name: "ConstruccionAdicional");

            migrationBuilder.DropTable(
                name: "ConstruccionProceso");

            migrationBuilder.DropTable(
                name: "ValoresAcuerdoCategoriaComercial");

            // ValoresAcuerdoColoniaComercial itself is kept; only these three price columns are
            // removed.
            migrationBuilder.DropColumn(
                name: "PrecioM2ConstruccionInmueble",
                table: "ValoresAcuerdoColoniaComercial");

            migrationBuilder.DropColumn(
                name: "PrecioM2ConstruccionInmuebleTotal",
                table: "ValoresAcuerdoColoniaComercial");

            migrationBuilder.DropColumn(
                name: "PrecioM2TerrenoInmueble",
                table: "ValoresAcuerdoColoniaComercial");
        }
    }
}
