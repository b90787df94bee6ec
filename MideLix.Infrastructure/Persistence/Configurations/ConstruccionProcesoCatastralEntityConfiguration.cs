/*
 * Maps the cadastral areas of construction in progress as optional columns and links the row
 * one-to-one to its Request, then applies the shared key and audit mapping.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    class ConstruccionProcesoCatastralEntityConfiguration
        : DataEntityConfig<ConstruccionProcesoCatastral>
    {
        public override void Configure(EntityTypeBuilder<ConstruccionProcesoCatastral> builder)
        {
            // These columns get no precision, so the provider's default type mapping applies, and
            // unlike ConstruccionAdicionalCatastral this set has no AlbercaM2.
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

            builder.HasOne(v => v.Request)
                .WithOne(r => r.ConstruccionProcesoCatastral);

            base.Configure(builder);
        }
    }
}
