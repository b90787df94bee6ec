/*
 * Maps ArancelNotarios with required RangoMin and RangoMax stored as decimal (15, 2) and a
 * required PorcOper at (6, 2), which holds values up to 9999.99, and then runs the base
 * configuration.
 */
using MideLix.Core.Common;
using Microsoft.EntityFrameworkCore;
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    class ArancelNotariosEntityConfiguration : DataEntityConfig<ArancelNotarios>
    {
        public override void Configure(EntityTypeBuilder<ArancelNotarios> builder)
        {
            builder.Property(p => p.RangoMin).HasPrecision(15, 2).IsRequired();
            builder.Property(p => p.RangoMax).HasPrecision(15, 2).IsRequired();
            builder.Property(p => p.PorcOper).HasPrecision(6, 2).IsRequired();
            base.Configure(builder);
        }
    }
}
