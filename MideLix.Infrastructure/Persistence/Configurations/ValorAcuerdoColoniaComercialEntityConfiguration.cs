/*
 * Maps the commercial-neighborhood agreement values entity for Entity Framework Core: each price
 * and value column is nullable with fixed decimal precision, the entity is tied one-to-one to its
 * request, and then the shared base configuration is applied.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations;

internal class ValorAcuerdoColoniaComercialEntityConfiguration
    : DataEntityConfig<ValoresAcuerdoColoniaComercial>
{
    public override void Configure(EntityTypeBuilder<ValoresAcuerdoColoniaComercial> builder)
    {
        // Precision 15 with scale 2 allows 13 integer digits and two decimals, so 1234567890123.45
        // fits; IsRequired(false) lets any price stay empty.
        builder.Property(p => p.PrecioM2Construccion).IsRequired(false).HasPrecision(15, 2);

        builder
            .Property(p => p.PrecioM2ConstruccionInmueble)
            .IsRequired(false)
            .HasPrecision(15, 2);

        builder
            .Property(p => p.PrecioM2ConstruccionInmuebleTotal)
            .IsRequired(false)
            .HasPrecision(15, 2);

        builder.Property(p => p.PrecioM2Terreno).IsRequired(false).HasPrecision(15, 2);

        builder.Property(p => p.PrecioM2TerrenoInmueble).IsRequired(false).HasPrecision(15, 2);

        builder.Property(p => p.PrecioMaxM2Terreno).IsRequired(false).HasPrecision(15, 2);

        builder.Property(p => p.PrecioMinM2Terreno).IsRequired(false).HasPrecision(15, 2);

        builder.Property(p => p.PromedioM2Terreno).IsRequired(false).HasPrecision(15, 2);

        builder.Property(p => p.ValorCasoRenta).IsRequired(false).HasPrecision(15, 2);

        builder.Property(p => p.ValorMaximoRecomendado).IsRequired(false).HasPrecision(15, 2);

        builder.Property(p => p.ValorMinimoRecomendado).IsRequired(false).HasPrecision(15, 2);

        builder.Property(p => p.ValorTotalPropiedad).IsRequired(false).HasPrecision(15, 2);

        // One-to-one link: each record relates to one Request, whose ColoniaComercial navigation
        // points back to it.
        builder.HasOne(v => v.Request).WithOne(r => r.ColoniaComercial);
        // Applies the shared base mapping after the entity-specific settings above.
        base.Configure(builder);
    }
}
