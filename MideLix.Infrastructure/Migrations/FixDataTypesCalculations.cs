/*
 * Converts the Valor column of the FactorUbicacion and FactorSuperficie tables from smallint to
 * decimal(8,2), then writes fractional factor values into rows chosen by their text label. Up must
 * change the types before running the updates, because a smallint column cannot hold values such
 * as 1.15. Down only restores the smallint type and leaves the row values to that conversion.
 */
using MideLix.Infrastructure.Persistence;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace MideLix.Infrastructure.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20220224172533_FixDataTypesCalculations")]
    public partial class FixDataTypesCalculations : Migration
    {
        /// <summary>
        /// Runs as one ordered list of operations: two column type changes, then ten
        /// single-statement updates, each keyed on an exact label.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {

            //Como SQL no tenia definido el campo valor como decimal se ha restablecido a su tipo definido en el modelo
            migrationBuilder.AlterColumn<decimal>(
                name: "Valor",
                table: "FactorUbicacion",
                type: "decimal(8,2)",
                precision: 8,
                scale: 2,
                nullable: false,
                oldClrType: typeof(short),
                oldType: "smallint",
                oldPrecision: 8,
                oldScale: 2);

            // Same change as above for the second table; decimal(8,2) keeps two places after the
            // point, so a value such as 0.85 is stored exactly.
            migrationBuilder.AlterColumn<decimal>(
                name: "Valor",
                table: "FactorSuperficie",
                type: "decimal(8,2)",
                precision: 8,
                scale: 2,
                nullable: false,
                oldClrType: typeof(short),
                oldType: "smallint",
                oldPrecision: 8,
                oldScale: 2);

            //Se actualiza la BD
            var sqlCommand = $"update FactorUbicacion set valor=1.1 where Ubicacion='Esquina';";
            // An update whose label matches no row changes nothing and raises no error, and a
            // label that matches several rows sets all of them.
            migrationBuilder.Sql(sqlCommand);

            sqlCommand = $"update FactorUbicacion set valor=1.15 where Ubicacion='Esquina y frente a parque';";
            migrationBuilder.Sql(sqlCommand);

            sqlCommand = $"update FactorUbicacion set valor=1.05 where Ubicacion='Frente a parque';";
            migrationBuilder.Sql(sqlCommand);

            sqlCommand = $"update FactorUbicacion set valor=0.7 where Ubicacion='Interior';";
            migrationBuilder.Sql(sqlCommand);

            sqlCommand = $"update FactorUbicacion set valor=1.05 where Ubicacion='Intermedio y frente a parque';";
            migrationBuilder.Sql(sqlCommand);

            // FactorSuperficie rows are keyed on Condicion rather than Ubicacion, and several
            // conditions share a value: 0.8 and 0.7 each appear twice.
            sqlCommand = $"update FactorSuperficie set valor=0.8 where Condicion='Frente menor a 6 mts';";
            migrationBuilder.Sql(sqlCommand);

            sqlCommand = $"update FactorSuperficie set valor=0.7 where Condicion='Frente menor a 6 mts y terreno menor a 80 mts';";
            migrationBuilder.Sql(sqlCommand);

            sqlCommand = $"update FactorSuperficie set valor=0.8 where Condicion='Sup. terreno menor a 80 mts';";
            migrationBuilder.Sql(sqlCommand);

            sqlCommand = $"update FactorSuperficie set valor=0.85 where Condicion='Terreno mayor a lote tipo sin exceder del doble de la superficie';";
            migrationBuilder.Sql(sqlCommand);

            sqlCommand = $"update FactorSuperficie set valor=0.7 where Condicion='Mayor al doble lote tipo';";
            migrationBuilder.Sql(sqlCommand);
        }

        /// <summary>
        /// Reverses only the column types; the values written by Up are not reset.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Turning decimal back into smallint drops the fraction, so a stored 1.15 no longer
            // keeps its .15.
            migrationBuilder.AlterColumn<short>(
                name: "Valor",
                table: "FactorUbicacion",
                type: "smallint",
                precision: 8,
                scale: 2,
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "decimal(8,2)",
                oldPrecision: 8,
                oldScale: 2);

            migrationBuilder.AlterColumn<short>(
                name: "Valor",
                table: "FactorSuperficie",
                type: "smallint",
                precision: 8,
                scale: 2,
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "decimal(8,2)",
                oldPrecision: 8,
                oldScale: 2);
        }
    }
}
