/*
 * Declares the TCCVVRN table's columns: Categoria and ten decimal fields are all NOT NULL, and
 * each decimal has precision 18 and scale 2. Once its own rules are set, it passes the builder to
 * DataEntityConfig so the shared configuration is added on top.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    internal class TCCVVRNEntityConfiguration : DataEntityConfig<TCCVVRN>
    {
        public override void Configure(EntityTypeBuilder<TCCVVRN> builder)
        {         
            builder.Property(p => p.Categoria).IsRequired(true);
            // Precision 18 with scale 2 leaves 16 digits before the point, so the largest value
            // the column can hold is 9999999999999999.99.
            builder.Property(p => p.Construccion).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Cochera).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Porche).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Terraza).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Pasillo).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Utileria).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Volados).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Tejaban).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Mallasombra).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Alberca).IsRequired(true).HasPrecision(18, 2);
            // The base call comes after the property rules, so the shared configuration in
            // DataEntityConfig runs last.
            base.Configure(builder);
        }
    }
}
