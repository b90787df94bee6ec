/*
 * Configures TipoPlan the same way as TipoConsulta: a required Description of at most 40
 * characters and a one-to-many link to Plans, keyed on each plan's IdTipoPlan column.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class TipoPlanEntityConfiguration : DataEntityConfig<TipoPlan>
    {
        public override void Configure(EntityTypeBuilder<TipoPlan> builder)
        {
            builder.Property(p => p.Description).HasMaxLength(40).IsRequired(true);

            builder.HasMany(m => m.Plans).WithOne(o => o.TipoPlan).HasForeignKey(f => f.IdTipoPlan);

            base.Configure(builder);
        }
    }
}
