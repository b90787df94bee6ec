/*
 * Maps the roof-type factor for EF Core: a renamed key column, a mandatory type text of at most 7
 * characters, a mandatory two-decimal value, and a one-to-many link to requests.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class FactorTipoTechoEntityConfiguration : DataEntityConfig<FactorTipoTecho>
    {
        public override void Configure(EntityTypeBuilder<FactorTipoTecho> builder)
        {
            // Only the column is renamed; code still reads and writes the Id property.
            builder.Property(p => p.Id).HasColumnName("IdFactorTipoTecho");
            builder.Property(p => p.TipoTecho)
                .IsRequired()
                .HasMaxLength(7);

            builder.Property(p => p.Valor)
                .IsRequired()
                .HasPrecision(8, 2);

            builder.HasMany(v => v.Request)
               .WithOne(r => r.FactorTipoTecho)
               .HasForeignKey(f => f.IdFactorTipoTecho);


            base.Configure(builder);
        }

      
    }
}
