/*
 * Sets the AppData column mapping: length caps for the text fields, decimal precision for every
 * area, count and money value, and two properties that get no column at all. ApplicationDbContext
 * picks the class up through ApplyConfigurationsFromAssembly, so it needs no separate
 * registration. A precision of (p, s) means p digits in total, with s of them after the decimal
 * point.
 */
using MideLix.Core.Common;
using Microsoft.EntityFrameworkCore;
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    class AppDataEntityConfiguration : DataEntityConfig<AppData>
    {
        public override void Configure(EntityTypeBuilder<AppData> builder)
        {
            builder.Property(p => p.Sector).HasMaxLength(5);
            // Categoria uses (4, 2), so its largest value is 99.99.
            builder.Property(p => p.Categoria).HasPrecision(4, 2);
            // Colonia is required and stored as (5, 2), which allows values up to 999.99.
            builder.Property(p => p.Colonia).HasPrecision(5, 2).IsRequired();
            // Ano is required and limited to a length of 4.
            builder.Property(p => p.Ano).HasMaxLength(4).IsRequired();
            builder.Property(p => p.ClaveCatastral).HasMaxLength(60);
            builder.Property(p => p.Direccion).HasMaxLength(250);
            // NumBanos keeps two decimals, with values up to 999.99.
            builder.Property(p => p.NumBanos).HasPrecision(5, 2);
            // The areas and amounts from here on share (15, 2): 13 digits before the point and 2
            // after, so the largest value is 9,999,999,999,999.99.
            builder.Property(p => p.CantMSupTerrenoM2).HasPrecision(15, 2);
            builder.Property(p => p.CantMSupConstruccionM2).HasPrecision(15, 2);
            builder.Property(p => p.CantMCochera).HasPrecision(15, 2);
            builder.Property(p => p.CantMPorche).HasPrecision(15, 2);
            builder.Property(p => p.CantMTerraza).HasPrecision(15, 2);
            builder.Property(p => p.CantMUtileria).HasPrecision(15, 2);
            builder.Property(p => p.CantMProcConst).HasPrecision(15, 2);
            builder.Property(p => p.CantMPasillo).HasPrecision(15, 2);
            builder.Property(p => p.CantMVolados).HasPrecision(15, 2);
            builder.Property(p => p.CantMTejabanes).HasPrecision(15, 2);
            builder.Property(p => p.CantMMallasombra).HasPrecision(15, 2);
            builder.Property(p => p.InstalacionesEspeciales).HasPrecision(15, 2);
            builder.Property(p => p.ValorCochera).HasPrecision(15, 2);
            builder.Property(p => p.ValorPorche).HasPrecision(15, 2);
            builder.Property(p => p.ValorTerraza).HasPrecision(15, 2);
            builder.Property(p => p.ValorUtileria).HasPrecision(15, 2);
            builder.Property(p => p.ValorPasillo).HasPrecision(15, 2);
            builder.Property(p => p.ValorVolados).HasPrecision(15, 2);
            builder.Property(p => p.ValorTejabanes).HasPrecision(15, 2);
            builder.Property(p => p.ValorMallasombra).HasPrecision(15, 2);
            builder.Property(p => p.ValorSupTerrenoM2).HasPrecision(15, 2);
            builder.Property(p => p.VM2TCat).HasPrecision(15, 2);
            builder.Property(p => p.VM2CCat).HasPrecision(15, 2);
            builder.Property(p => p.ValorVRNConst).HasPrecision(15, 2);
            builder.Property(p => p.ValorSupConstM2).HasPrecision(15, 2);
            builder.Property(p => p.ValorConsCatastral).HasPrecision(15, 2);
            builder.Property(p => p.TotalFis).HasPrecision(15, 2);
            builder.Property(p => p.ValorM2ConstMercado).HasPrecision(15, 2);
            builder.Property(p => p.TotalMercado).HasPrecision(15, 2);
            builder.Property(p => p.Fuente).HasMaxLength(250);
            builder.Property(p => p.ValorActualInstalacionesEsp).HasPrecision(15, 2);
            builder.Property(p => p.ValorActCocheraPorcheTerraza).HasPrecision(15, 2);
            builder.Property(p => p.ValorActVolados).HasPrecision(15, 2);
            builder.Property(p => p.ValorActTejabanes).HasPrecision(15, 2);
            builder.Property(p => p.ValorActMallasombra).HasPrecision(15, 2);
            builder.Property(p => p.ValorActM2Terreno).HasPrecision(15, 2);
            builder.Property(p => p.ValorActVRN).HasPrecision(15, 2);
            builder.Property(p => p.ValorActM2Construccion).HasPrecision(15, 2);
            builder.Property(p => p.ValorActTotalFis).HasPrecision(15, 2);
            builder.Property(p => p.ValorActM2ConstMercado).HasPrecision(15, 2);
            builder.Property(p => p.ValorActTotalMercado).HasPrecision(15, 2);
            // PrecioMinTerreno and PrecioMaxTerreno stay on the class but are left out of the
            // model, so they are never written to or read from the table.
            builder.Ignore(p => p.PrecioMinTerreno);
            builder.Ignore(p => p.PrecioMaxTerreno);
            // The DataEntityConfig base configuration runs after these property settings.
            base.Configure(builder);
        }
    }
}
