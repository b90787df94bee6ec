/*
 * Configures TipoConsulta with a required Description of at most 40 characters and a one-to-many
 * link to Plans, whose IdConsulta column is the foreign key back to it.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace MideLix.Infrastructure.Persistence.Configurations
{
    public  class TipoConsultaEntityConfiguration : DataEntityConfig<TipoConsulta>
    {
        public override void Configure(EntityTypeBuilder<TipoConsulta> builder)
        {
            builder.Property(p => p.Description).HasMaxLength(40).IsRequired(true);

            builder.HasMany(m => m.Plans).WithOne(o => o.TipoConsulta).HasForeignKey(f => f.IdConsulta);

            base.Configure(builder);
        }
    }
}
