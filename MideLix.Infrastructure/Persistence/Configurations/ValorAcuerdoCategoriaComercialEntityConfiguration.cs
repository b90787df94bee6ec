/*
 * Maps ValoresAcuerdoCategoriaComercial, the widest of the three value tables here, with twelve
 * optional decimals at precision 15, scale 2. It links the entity one-to-one to Request through
 * CategoriaComercial, then applies DataEntityConfig's shared rules.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Security.Principal;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    internal class ValorAcuerdoCategoriaComercialEntityConfiguration : DataEntityConfig<ValoresAcuerdoCategoriaComercial>
    {
        public override void Configure(EntityTypeBuilder<ValoresAcuerdoCategoriaComercial> builder)
        {

            // With precision 15 and scale 2, each column holds at most 13 digits before the point,
            // for example 9999999999999.99, and accepts NULL.
            builder.Property(p => p.PrecioM2Construccion).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.PrecioM2ConstruccionInmueble).IsRequired(false).HasPrecision(15, 2);
            // PrecioM2ConstruccionInmuebleTotal has no counterpart in the two catastral value
            // tables.
            builder.Property(p => p.PrecioM2ConstruccionInmuebleTotal).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.PrecioM2Terreno).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.PrecioM2TerrenoInmueble).IsRequired(false).HasPrecision(15, 2);
            // PrecioMaxM2Terreno, PrecioMinM2Terreno and PromedioM2Terreno also appear only in
            // this table; like the rest, they accept NULL.
            builder.Property(p => p.PrecioMaxM2Terreno).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.PrecioMinM2Terreno).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.PromedioM2Terreno).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.ValorCasoRenta).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.ValorMaximoRecomendado).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.ValorMinimoRecomendado).IsRequired(false).HasPrecision(15, 2);
            builder.Property(p => p.ValorTotalPropiedad).IsRequired(false).HasPrecision(15, 2);

            // As in the other value tables, each Request pairs with at most one of these rows, and
            // the foreign-key side is left to conventions or other configuration.
            builder.HasOne(v => v.Request).WithOne(r => r.CategoriaComercial);
            base.Configure(builder);
        }

    }
}
