/*
 * Maps BuildingProcess with ProcessStatus required and with Progress and CommercialProgress
 * required at precision (6, 2), which allows up to 9999.99, and then runs the base configuration.
 */
using MideLix.Core.Common;
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    class BuildingProcessEntityConfiguration : DataEntityConfig<BuildingProcess>
    {
        public override void Configure(EntityTypeBuilder<BuildingProcess> builder)
        {
            builder.Property(p => p.ProcessStatus).IsRequired();
            builder.Property(p => p.Progress).HasPrecision(6, 2).IsRequired();
            builder.Property(p => p.CommercialProgress).HasPrecision(6, 2).IsRequired();
            base.Configure(builder);
        }
    }
}
