/*
 * Maps the maintenance entity for EF Core: a renamed key column, a mandatory condition text of at
 * most 10 characters, a mandatory two-decimal value, and a one-to-many link to requests.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class MantenimientoEntityConfiguration : DataEntityConfig<Mantenimiento>
    {
        public override void Configure(EntityTypeBuilder<Mantenimiento> builder)
        {
            builder.Property(p => p.Id).HasColumnName("IdMantenimiento");
            builder.Property(p => p.Condicion)
                .IsRequired()
                .HasMaxLength(10);


            builder.Property(p => p.Valor)
                .IsRequired()
                .HasPrecision(8, 2);

            builder.HasMany(v => v.Request)
                .WithOne(r => r.Mantenimiento)
                .HasForeignKey(f => f.IdMantenimiento);


            // The base configuration is applied after these property settings.
            base.Configure(builder);
        }

      
    }
}
