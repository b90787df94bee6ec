/*
 * Maps special factors: the key column is renamed, Aislamiento is required and at most 15
 * characters, Valor is a required decimal, and many requests link to each row by IdFactorEspecial.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class FactorEspecialEntityConfiguration : DataEntityConfig<FactorEspecial>
    {
        public override void Configure(EntityTypeBuilder<FactorEspecial> builder)
        {
            builder.Property(p => p.Id).HasColumnName("IdFactorEspecial");

            builder.Property(p => p.Aislamiento)
                .HasMaxLength(15)
                .IsRequired();

            // Precision 8 with scale 2 allows values up to 999,999.99.
            builder.Property(p => p.Valor)
                .HasPrecision(8, 2)
                .IsRequired();

            builder.HasMany(v => v.Request)
                    .WithOne(r => r.FactorEspecial)
                    .HasForeignKey(f => f.IdFactorEspecial);

            base.Configure(builder);
        }
    }
}
