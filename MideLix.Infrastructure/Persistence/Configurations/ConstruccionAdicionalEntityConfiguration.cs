/*
 * Maps the additional-construction areas of a request. Every area is nullable and stored with
 * precision 15 and scale 2. The row is linked one-to-one to its Request, and the shared key and
 * audit setup is applied last.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    class ConstruccionAdicionalEntityConfiguration
        : DataEntityConfig<ConstruccionAdicional>
    {
        public override void Configure(EntityTypeBuilder<ConstruccionAdicional> builder)
        {
            // Precision 15 with scale 2 keeps two decimals and allows up to 9,999,999,999,999.99,
            // so an input such as 12.345 loses its third decimal when stored.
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

            builder.Property(p => p.AlbercaM2)
                .IsRequired(false)
                .HasPrecision(15, 2);

            // With no HasForeignKey call, EF Core infers the dependent side and the key property
            // of this one-to-one link by convention.
            builder.HasOne(v => v.Request)
                .WithOne(r => r.ConstruccionAdicional);

            base.Configure(builder);
        }
    }
}
