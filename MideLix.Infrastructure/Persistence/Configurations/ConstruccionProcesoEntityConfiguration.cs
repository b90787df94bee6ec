/*
 * Maps the areas of construction in progress for a request, all nullable with precision 15 and
 * scale 2, including InConstructionProcess. The row is linked one-to-one to its Request before the
 * base mapping runs.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    class ConstruccionProcesoEntityConfiguration
        : DataEntityConfig<ConstruccionProceso>
    {
        public override void Configure(EntityTypeBuilder<ConstruccionProceso> builder)
        {
            // Scale 2 means an area such as 45.678 is kept only to two decimals, and precision 15
            // makes 9,999,999,999,999.99 the largest value.
            builder.Property(p => p.CocheraM2)
                .IsRequired(false)
                .HasPrecision(15, 2);

            builder.Property(p => p.PorcheM2)
                .IsRequired(false)
                .HasPrecision(15, 2);

            builder.Property(p => p.TerrazaM2)
                .IsRequired(false)
                .HasPrecision(15, 2);

            builder.Property(p => p.PasilloM2)
                .IsRequired(false)
                .HasPrecision(15, 2);

            builder.Property(p => p.UtileriaM2)
                .IsRequired(false)
                .HasPrecision(15, 2);

            builder.Property(p => p.VoladosM2)
                .IsRequired(false)
                .HasPrecision(15, 2);

            builder.Property(p => p.TejabanesM2)
                .IsRequired(false)
                .HasPrecision(15, 2);

            builder.Property(p => p.MallasombraM2)
                .IsRequired(false)
                .HasPrecision(15, 2);

            builder.Property(p => p.InConstructionProcess)
                .IsRequired(false)
                .HasPrecision(15, 2);

            // No foreign key is named here, so EF Core infers by convention which side of this
            // one-to-one pair holds it.
            builder.HasOne(v => v.Request)
                .WithOne(r => r.ConstruccionProceso);

            base.Configure(builder);
        }
    }
}
