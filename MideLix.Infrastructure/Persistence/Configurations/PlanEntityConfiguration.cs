/*
 * Requires a plan's description, capped at 50 characters, and its price, then applies the shared
 * base configuration.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations;

internal class PlanEntityConfiguration : DataEntityConfig<Plan>
{
    public override void Configure(EntityTypeBuilder<Plan> builder)
    {
        builder.Property(p => p.Description)
            .IsRequired()
            .HasMaxLength(50);

        // Precision 6 with scale 2 caps the price at 9999.99.
        builder.Property(p => p.Price)
            .IsRequired()
            .HasPrecision(6, 2);
            
        base.Configure(builder);
    }
}
