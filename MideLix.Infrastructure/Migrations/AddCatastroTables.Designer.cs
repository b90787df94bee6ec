using MideLix.Infrastructure.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace MideLix.Infrastructure.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20210812143159_AddCatastroTables")]
    public partial class AddCatastroTables : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "ConstruccionAdicionalCatastral");

            migrationBuilder.DropTable(
                name: "ConstruccionProcesoCatastral");

            migrationBuilder.DropTable(
                name: "ValoresAcuerdoCategoriaComercialCatastral");

            migrationBuilder.DropTable(
                name: "ValoresAcuerdoColoniaComercialCatastral");
        }
    }
}
