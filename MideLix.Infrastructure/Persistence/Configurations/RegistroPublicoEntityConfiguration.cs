/*
 * Requires a minimum range, a maximum range and an operation amount, all stored with two decimals,
 * then applies the shared base configuration.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations;

internal class RegistroPublicoEntityConfiguration : DataEntityConfig<RegistroPublico>
{
    public override void Configure(EntityTypeBuilder<RegistroPublico> builder)
    {
        // Precision 15 with scale 2 allows values up to 9999999999999.99.
        builder.Property(p => p.RangoMin)
            .IsRequired()
            .HasPrecision(15, 2);

        builder.Property(p => p.RangoMax)
            .IsRequired()
            .HasPrecision(15, 2);
        
        builder.Property(p => p.MontoOperacion)
            .IsRequired()
            .HasPrecision(15, 2);
        
        base.Configure(builder);
    }
}
