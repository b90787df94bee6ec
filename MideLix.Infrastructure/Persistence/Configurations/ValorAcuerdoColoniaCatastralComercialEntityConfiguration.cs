/*
 * Maps ValoresAcuerdoColoniaComercialCatastral with the same eight optional decimal columns as the
 * categoria catastral table, at precision 15, scale 2. It links the entity one-to-one to Request
 * through ColoniaComercialCatastral, then runs the shared base configuration.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    internal class ValorAcuerdoColoniaCatastralComercialEntityConfiguration : DataEntityConfig<ValoresAcuerdoColoniaComercialCatastral>
    {
        public override void Configure(EntityTypeBuilder<ValoresAcuerdoColoniaComercialCatastral> builder)
        {
            // Scale 2 within precision 15 caps each value at 9999999999999.99, and every column
            // here allows NULL.
            builder.Property(p => p.PrecioM2Construccion).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.PrecioM2ConstruccionInmueble).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.PrecioM2Terreno).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.PrecioM2TerrenoInmueble).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.ValorCasoRenta).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.ValorMaximoRecomendado).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.ValorMinimoRecomendado).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.ValorTotalPropiedad).IsRequired(false).HasPrecision(15, 2);

            // Without HasForeignKey, EF Core decides which entity holds the key for this
            // one-to-one link, either by convention or from other configuration.
            builder.HasOne(v => v.Request).WithOne(r => r.ColoniaComercialCatastral);
            base.Configure(builder);
        }
    }
}
