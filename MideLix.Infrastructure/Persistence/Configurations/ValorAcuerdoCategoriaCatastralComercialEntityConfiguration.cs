/*
 * Maps ValoresAcuerdoCategoriaComercialCatastral with eight optional decimals at precision 15,
 * scale 2. It pairs the entity one-to-one with a Request through CategoriaComercialCatastral, then
 * runs the shared base rules.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    internal class ValorAcuerdoCategoriaCatastralComercialEntityConfiguration : DataEntityConfig<ValoresAcuerdoCategoriaComercialCatastral>
    {
        public override void Configure(EntityTypeBuilder<ValoresAcuerdoCategoriaComercialCatastral> builder)
        {
            // Precision 15 with scale 2 leaves 13 integer digits, so the largest value is
            // 9999999999999.99, and the column also accepts NULL.
            builder.Property(p => p.PrecioM2Construccion).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.PrecioM2ConstruccionInmueble).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.PrecioM2Terreno).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.PrecioM2TerrenoInmueble).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.ValorCasoRenta).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.ValorMaximoRecomendado).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.ValorMinimoRecomendado).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.ValorTotalPropiedad).IsRequired(false).HasPrecision(15, 2);

            // No foreign key is named here, so which side stores the key for this one-to-one
            // pairing comes from EF Core conventions or from other configuration.
            builder.HasOne(v => v.Request).WithOne(r => r.CategoriaComercialCatastral);
            base.Configure(builder);
        }
    }
}
