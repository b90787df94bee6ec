/*
 * Maps the infrastructure-and-services entity for EF Core: a renamed key column, a mandatory
 * street-type text capped at 12 characters, a mandatory two-decimal value, and a one-to-many link
 * to requests.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class InfraestructuraServiciosEntityConfiguration : DataEntityConfig<InfraestructuraServicios>
    {
        public override void Configure(EntityTypeBuilder<InfraestructuraServicios> builder)
        {
            builder.Property(p => p.Id).HasColumnName("IdInfraestructuraServicios");
            builder.Property(p => p.TipoCalle)
                .IsRequired()
                .HasMaxLength(12);


            // With precision 8 and scale 2, the largest storable value is 999999.99.
            builder.Property(p => p.Valor)
                .IsRequired()
                .HasPrecision(8, 2);

            builder.HasMany(v => v.Request)
                .WithOne(r => r.InfraestructuraServicios)
                .HasForeignKey(f => f.IdInfraestructuraServicios);


            base.Configure(builder);
        }


    }
}
