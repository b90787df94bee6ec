/*
 * Maps TipoAcabado by renaming its key column and linking it one-to-many to the Request rows that
 * refer to it, then applies DataEntityConfig's shared rules.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Security.Claims;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class TipoAcabadoEntityConfiguration : DataEntityConfig<TipoAcabado>
    {
        public override void Configure(EntityTypeBuilder<TipoAcabado> builder)
        {
            builder.Property(p => p.Id).HasColumnName("IdTipoAcabado");
            builder.Property(p => p.Acabado).IsRequired(true).HasMaxLength(22);
            builder.Property(p => p.Valor).IsRequired(true);    

            // Each Request stores IdTipoAcabado as its foreign key, so many requests can point at
            // the same TipoAcabado row.
            builder.HasMany(v => v.Request).WithOne(r => r.TipoAcabado).HasForeignKey(f => f.IdTipoAcabado);

            base.Configure(builder);
        }
    }
}
