/*
 * Declares the TCVVRN table's columns, following TCCVVRN but adding a required Tipo text field and
 * leaving out Construccion. Categoria and nine decimal fields are NOT NULL at precision 18, scale
 * 2, and DataEntityConfig's shared rules are applied last.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    internal class TCVVRNEntityConfiguration : DataEntityConfig<TCVVRN>
    {
        public override void Configure(EntityTypeBuilder<TCVVRN> builder)
        {
            // Tipo is capped at 50 characters, so the column is sized for that length and longer
            // strings cannot be stored in it.
            builder.Property(p => p.Tipo).IsRequired(true).HasMaxLength(50); 
            builder.Property(p => p.Categoria).IsRequired(true);
            // These nine decimals share precision 18, scale 2, so each allows at most 16 integer
            // digits and two decimal places.
            builder.Property(p => p.Cochera).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Porche).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Terraza).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Pasillo).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Utileria).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Volados).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Tejaban).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Mallasombra).IsRequired(true).HasPrecision(18, 2);
            builder.Property(p => p.Alberca).IsRequired(true).HasPrecision(18, 2);            
            base.Configure(builder);
        }
    }
}
