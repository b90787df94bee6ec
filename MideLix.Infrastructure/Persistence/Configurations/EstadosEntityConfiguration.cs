/*
 * Maps state rows with a required CountryId, Estado and ADM1Code and an optional Code. Each state
 * has a restricted link to its owning Paises row, followed by the base mapping.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class EstadosEntityConfiguration: DataEntityConfig<Estados>
    {
        public override void Configure(EntityTypeBuilder<Estados> builder)
        {
            builder.Property(p => p.CountryId)
                .IsRequired();
            builder.Property(p => p.Estado)
                .IsRequired()
                .HasMaxLength(255);
            builder.Property(p => p.Code)
                .HasMaxLength(255);
            builder.Property(p => p.ADM1Code)
                .IsRequired()
                .HasMaxLength(255);
            // Restrict makes deleting a country fail while any state still references it through
            // CountryId.
            builder.HasOne(e => e.Paises)
                .WithMany(e => e.Estados)
                .HasForeignKey(f => f.CountryId)
                .OnDelete(DeleteBehavior.Restrict);
            base.Configure(builder);
        }
    }
}
