/*
 * Maps requests for EF Core: it marks the property type, location, address, external number,
 * condition and consultation reason as required, and caps several text columns. All area columns
 * keep two decimals with precision 8, except the two pool columns, which use 18. It wires each
 * request to a state, town, suburb, user and consultation reason, and it is also the many side of
 * the factor relationships that the factor configurations declare from their end.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations;

internal class RequestEntityConfiguration : DataEntityConfig<Request>
{
    public override void Configure(EntityTypeBuilder<Request> builder)
    {
        builder.Property(p => p.PropertyType)
            .IsRequired();
        
        builder.Property(p => p.PropertyAccount)
            .HasMaxLength(50);
        
        builder.Property(p => p.PropertyOwner)
            .HasMaxLength(100);
        
        builder.Property(p => p.StateId)
            .IsRequired();
        
        builder.Property(p => p.TownId)
            .IsRequired();
        
        builder.Property(p => p.City)
            .IsRequired();

        builder.Property(p => p.Address)
            .IsRequired()
            .HasMaxLength(100);

        builder.Property(p => p.ExternalNumber)
            .IsRequired();
        
        // At most five characters are stored for the zip code, so longer values do not fit the
        // column.
        builder.Property(p => p.ZipCode)
            .HasMaxLength(5);

        builder.Property(p => p.PropertyCondition)
            .IsRequired();
        
        // Precision 8 with scale 2 gives each area up to 999999.99, so a value like 120.755 cannot
        // keep its third decimal.
        builder.Property(p => p.LandArea)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.ConstructionArea)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.FinishedAdditionalArea)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.CommonArea)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.FinishedGarage)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.FinishedUtilityRoom)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.FinishedHallway)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.FinishedPorch)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.FinishedShadeMeshSurface)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.FinishedRoofTiles)
            .HasPrecision(8, 2);

        builder.Property(p => p.FinishedTerrace)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.FinishedFlown)
            .HasPrecision(8, 2);
        
        // The pool column uses precision 18, so it allows sixteen integer digits instead of six.
        builder.Property(p => p.FinishedPool)
            .HasPrecision(18, 2);
        
        builder.Property(p => p.InConstructionAdditionalArea)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.InConstructionGarage)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.InConstructionUtilityRoom)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.InConstructionHallway)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.InConstructionPorch)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.InConstructionShadeMeshSurface)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.InConstructionRoofTiles)
            .HasPrecision(8, 2);

        builder.Property(p => p.InConstructionTerrace)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.InConstructionFlown)
            .HasPrecision(8, 2);
        
        builder.Property(p => p.InConstructionPool)
            .HasPrecision(18, 2);

        // The consultation reason is mandatory, matching the foreign key that is wired to
        // MotivoConsulta below.
        builder.Property(p => p.IdMotivoConsulta)
            .IsRequired();
        
        // These navigations name no inverse collection and no foreign key, so EF Core's naming
        // conventions decide which columns link them.
        builder.HasOne(p => p.State);
        builder.HasOne(p => p.Town);
        builder.HasOne(p => p.Suburb);

        // Each request belongs to one user, whose Requests collection lists it; the key column
        // follows convention.
        builder.HasOne(r => r.User)
            .WithMany(u => u.Requests);
        
        // The key is named explicitly because IdMotivoConsulta does not fit the convention of the
        // navigation name followed by Id.
        builder.HasOne(p => p.MotivoConsulta)
            .WithMany(m => m.Request)
            .HasForeignKey(f => f.IdMotivoConsulta);
        
      
       
            
        base.Configure(builder);
    }
}
