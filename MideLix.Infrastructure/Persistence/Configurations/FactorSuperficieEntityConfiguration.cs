/*
 * Maps the surface factor for EF Core with a renamed key column, a mandatory condition of up to 70
 * characters and a mandatory two-decimal value.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class FactorSuperficieEntityConfiguration : DataEntityConfig<FactorSuperficie>
    {
        public override void Configure(EntityTypeBuilder<FactorSuperficie> builder)
        {
            builder.Property(p => p.Id).HasColumnName("IdFactorSuperficie");
            builder.Property(p => p.Condicion)
                .IsRequired()
                .HasMaxLength(70);

            builder.Property(p => p.Valor)
                .IsRequired()
                .HasPrecision(8, 2);

            // The foreign key sits on the request side, so one factor row can serve many requests.
            builder.HasMany(v => v.Request)
               .WithOne(r => r.FactorSuperficie)
               .HasForeignKey(f => f.IdFactorSuperficie);

            base.Configure(builder);
        }

       
    }
}
