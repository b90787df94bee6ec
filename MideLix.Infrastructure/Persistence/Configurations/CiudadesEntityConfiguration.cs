/*
 * Maps city rows for EF Core: CountryID, Ciudad, Latitude, Longitude, TimeZone and DmaId are
 * required and capped at 255, Code is optional, and each city links to one Estados row before the
 * shared base mapping is applied.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class CiudadesEntityConfiguration: DataEntityConfig<Ciudades>
    {
        public override void Configure(EntityTypeBuilder<Ciudades> builder)
        {
            builder.Property(p => p.CountryID)
                .IsRequired();
            builder.Property(p => p.Ciudad)
                .IsRequired()
                .HasMaxLength(255);
            builder.Property(p => p.Latitude)
                .IsRequired()
                .HasMaxLength(255);
            builder.Property(p => p.Longitude)
                .IsRequired()
                .HasMaxLength(255);
            builder.Property(p => p.TimeZone)
                .IsRequired()
                .HasMaxLength(255);
            builder.Property(p => p.Code)
                .HasMaxLength(255);
            builder.Property(p => p.DmaId)
                .IsRequired()
                .HasMaxLength(255);
            // RegionID on the city is the foreign key to Estados, and Restrict makes deleting a
            // state fail while any city still points at it.
            builder.HasOne(e => e.Estados)
                .WithMany(e => e.Ciudades)
                .HasForeignKey(f => f.RegionID)
                .OnDelete(DeleteBehavior.Restrict);
            base.Configure(builder);
        }
    }
}
