/*
 * Maps the special-installation entity for EF Core: a renamed key column, a mandatory condition
 * text of up to 12 characters, a mandatory two-decimal value, and a one-to-many link to requests.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class InstalacionEspecialEntityConfiguration : DataEntityConfig<InstalacionEspecial>
    {
        public override void Configure(EntityTypeBuilder<InstalacionEspecial> builder)
        {
            builder.Property(p => p.Id).HasColumnName("IdInstalacionEspecial");
            builder.Property(p => p.Condicion)
                .IsRequired()
                .HasMaxLength(12);


            builder.Property(p => p.Valor)
                .IsRequired()
                .HasPrecision(8, 2);

            // The relationship is declared here from the one side, and requests point back through
            // IdInstalacionEspecial.
            builder.HasMany(v => v.Request)
                .WithOne(r => r.InstalacionEspecial)
                .HasForeignKey(f => f.IdInstalacionEspecial);


            base.Configure(builder);
        }

       
    }
}
