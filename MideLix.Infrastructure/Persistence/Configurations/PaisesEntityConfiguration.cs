/*
 * Maps the country entity for EF Core: the key is set explicitly on Id, only the country name is
 * marked required, and every other listed column is capped at 255 characters without being marked
 * required, before the shared base configuration runs.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class PaisesEntityConfiguration : DataEntityConfig<Paises>
    {
        public override void Configure(EntityTypeBuilder<Paises> builder)
        {
            // Unlike the factor configurations, the key is declared directly and no column rename
            // is applied here.
            builder.HasKey(p => p.Id);

            // The country name is the one property marked required here; the others accept missing
            // values as far as their CLR types allow.
            builder.Property(p => p.Pais)
                .IsRequired()
                .HasMaxLength(255);

            builder.Property(p => p.FIPS104)
                .HasMaxLength(255);

            builder.Property(p => p.ISO2)
                .HasMaxLength(255);

            builder.Property(p => p.ISO3)
                .HasMaxLength(255);

            builder.Property(p => p.ISON)
                .HasMaxLength(255);

            builder.Property(p => p.Internet)
                .HasMaxLength(255);

            builder.Property(p => p.Capital)
                .HasMaxLength(255);

            builder.Property(p => p.MapReference)
                .HasMaxLength(255);

            builder.Property(p => p.NationalitySingular)
                .HasMaxLength(255);

            builder.Property(p => p.NationalityPlural)
                .HasMaxLength(255);

            builder.Property(p => p.Currency)
                .HasMaxLength(255);

            builder.Property(p => p.CurrencyCode)
                .HasMaxLength(255);

            builder.Property(p => p.Population)
                .HasMaxLength(255);

            builder.Property(p => p.Title)
                .HasMaxLength(255);

            builder.Property(p => p.Comment)
                .HasMaxLength(255);

            builder.Property(p => p.CountryCode)
                .HasMaxLength(255);

            base.Configure(builder);
        }


    }
}
