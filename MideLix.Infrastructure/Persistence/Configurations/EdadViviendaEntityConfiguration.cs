/*
 * Maps housing-age rows with the key column renamed to IdEdadVivienda, and many requests point to
 * each row through their IdEdadVivienda foreign key.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class EdadViviendaEntityConfiguration : DataEntityConfig<EdadVivienda>
    {
        public override void Configure(EntityTypeBuilder<EdadVivienda> builder)
        {
            builder.Property(p => p.Id).HasColumnName("IdEdadVivienda");

            builder.HasMany(v => v.Request)
                .WithOne(r => r.EdadVivienda)
                .HasForeignKey(f => f.IdEdadVivienda);

            base.Configure(builder);
        }
    }
}
