/*
 * Maps the cadastral set of additional-construction areas. Each area is an optional column, and
 * the row is tied one-to-one to its Request before the shared key and audit mapping runs.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    class ConstruccionAdicionalCatastralEntityConfiguration
        : DataEntityConfig<ConstruccionAdicionalCatastral>
    {
        public override void Configure(EntityTypeBuilder<ConstruccionAdicionalCatastral> builder)
        {
            // No precision is set on these areas, unlike ConstruccionAdicional, so each column
            // type comes from the provider's default mapping for its property type.
            builder.Property(p => p.CocheraM2)
                .IsRequired(false);

            builder.Property(p => p.PorcheM2)
                .IsRequired(false);

            builder.Property(p => p.TerrazaM2)
                .IsRequired(false);

            builder.Property(p => p.PasilloM2)
                .IsRequired(false);

            builder.Property(p => p.UtileriaM2)
                .IsRequired(false);

            builder.Property(p => p.VoladosM2)
                .IsRequired(false);

            builder.Property(p => p.TejabanesM2)
                .IsRequired(false);

            builder.Property(p => p.MallasombraM2)
                .IsRequired(false);

            builder.Property(p => p.AlbercaM2)
                .IsRequired(false);

            // No foreign key is named, so EF Core decides by convention which side of this
            // one-to-one pair holds it.
            builder.HasOne(v => v.Request)
                .WithOne(r => r.ConstruccionAdicionalCatastral);

            base.Configure(builder);
        }
    }
}
