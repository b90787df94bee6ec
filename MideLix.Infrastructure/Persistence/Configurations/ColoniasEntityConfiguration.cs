/*
 * Maps neighborhood rows with a required CityId and Colonia, fixes two decimal sizes, then applies
 * the shared base mapping.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations;

class ColoniasEntityConfiguration
    : DataEntityConfig<Colonias>
{
    public override void Configure(EntityTypeBuilder<Colonias> builder)
    {
        builder.Property(p => p.CityId)
             .IsRequired();
        builder.Property(p => p.Colonia)
                .IsRequired();
        // Precision 10 with scale 2 caps ValorM2 at 99,999,999.99.
        builder.Property(p => p.ValorM2)
                .HasPrecision(10, 2);
        // Precision 4 with scale 2 allows at most 99.99.
        builder.Property(p => p.Categoria)
               .HasPrecision(4, 2);

        base.Configure(builder);
    }
}
