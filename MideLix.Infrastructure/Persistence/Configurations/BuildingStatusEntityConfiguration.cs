/*
 * Maps BuildingStatus with Status required and with Additional and Ponderation required at
 * precision (5, 2), which holds values up to 999.99, and then runs the base configuration.
 */
using MideLix.Core.Common;
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    class BuildingStatusEntityConfiguration : DataEntityConfig<BuildingStatus>
    {
        public override void Configure(EntityTypeBuilder<BuildingStatus> builder)
        {
            builder.Property(p => p.Status).IsRequired();
            builder.Property(p => p.Additional).HasPrecision(5, 2).IsRequired();
            builder.Property(p => p.Ponderation).HasPrecision(5, 2).IsRequired();
            base.Configure(builder);
        }
    }
}
