/*
 * Base mapping for every AuditableEntity: an auto-increment MySQL key, DATETIME timestamps
 * defaulting to NOW(), 50-character user fields and a Deleted flag defaulting to false.
 */
using MideLix.Core.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations;


public abstract class DataEntityConfig<T> : IEntityTypeConfiguration<T>
    where T : AuditableEntity
{
    public virtual void Configure(EntityTypeBuilder<T> builder)
    {
        builder.Property(p => p.Id)
            .UseMySqlIdentityColumn();

       builder.Property(p => p.CreatedAt)
            .HasColumnType("DATETIME")
            .HasDefaultValueSql("NOW()");

        // NOW() fills UpdatedAt only when a row is inserted without a value, and later updates
        // keep the old value unless code sets it.
        builder.Property(p => p.UpdatedAt)
            .HasColumnType("DATETIME")
            .HasDefaultValueSql("NOW()");

        builder.Property(p => p.UpdatedBy)
            .HasMaxLength(50);

        builder.Property(p => p.CreatedBy)
            .HasMaxLength(50);

        builder.Property(p => p.Deleted)
           .HasDefaultValue(false);
    }
}
