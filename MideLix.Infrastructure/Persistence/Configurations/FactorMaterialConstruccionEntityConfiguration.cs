/*
 * Maps the construction-material factor for EF Core: a renamed key column, a mandatory capped
 * text, a mandatory two-decimal value, and a one-to-many link to requests, before the shared base
 * configuration runs.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class FactorMaterialConstruccionEntityConfiguration : DataEntityConfig<FactorMaterialConstruccion>
    {
        public override void Configure(EntityTypeBuilder<FactorMaterialConstruccion> builder)
        {
            
            builder.Property(p => p.Id).HasColumnName("IdFactorMaterialConstruccion");
            builder.Property(p => p.MaterialConstruccion)
                .IsRequired()
                .HasMaxLength(16);

            // Precision 8 with scale 2 leaves six integer digits, so 999999.99 is the largest
            // value.
            builder.Property(p => p.Valor)
                .IsRequired()
                .HasPrecision(8, 2);

            builder.HasMany(v => v.Request)
               .WithOne(r => r.FactorMaterialConstruccion)
               .HasForeignKey(f => f.IdFactorMaterialConstruccion);


            base.Configure(builder);
        }

        
    }
}
