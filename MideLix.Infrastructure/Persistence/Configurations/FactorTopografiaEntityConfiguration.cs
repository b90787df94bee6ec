/*
 * Maps the topography factor for EF Core: a renamed key column, three mandatory two-decimal
 * numbers for a minimum percentage, a maximum percentage and the percentage value, and a
 * one-to-many link to requests through their foreign key.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class FactorTopografiaEntityConfiguration : DataEntityConfig<FactorTopografia>
    {
        public override void Configure(EntityTypeBuilder<FactorTopografia> builder)
        {
            builder.Property(p => p.Id).HasColumnName("IdFactorTopografia");
            // With precision 8 and scale 2, a figure such as 12.5 is kept as 12.50.
            builder.Property(p => p.PorcentajeMinimo)
                .IsRequired()
                .HasPrecision(8, 2);

            builder.Property(p => p.PorcentajeMaximo)
                .IsRequired()
                .HasPrecision(8, 2);

            builder.Property(p => p.ValorPorcentaje)
                .IsRequired()
                .HasPrecision(8, 2);

            builder.HasMany(v => v.Request)
               .WithOne(r => r.FactorTopografia)
               .HasForeignKey(f => f.IdFactorTopografia);


            base.Configure(builder);
        }

       
    }
}
