/*
 * Maps the location factor for EF Core: a renamed key column, a mandatory location text of up to
 * 30 characters, a mandatory two-decimal value, and a one-to-many link to requests.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class FactorUbicacionEntityConfiguration : DataEntityConfig<FactorUbicacion>
    {
        public override void Configure(EntityTypeBuilder<FactorUbicacion> builder)
        {
            builder.Property(p => p.Id).HasColumnName("IdFactorUbicacion");
            builder.Property(p => p.Ubicacion)
                .IsRequired()
                .HasMaxLength(30);

            builder.Property(p => p.Valor)
                .IsRequired()
                .HasPrecision(8, 2);

            // Requests carry IdFactorUbicacion, which is how a request finds its factor row.
            builder.HasMany(v => v.Request)
               .WithOne(r => r.FactorUbicacion)
               .HasForeignKey(f => f.IdFactorUbicacion);


            base.Configure(builder);
        }

        
    }
}
