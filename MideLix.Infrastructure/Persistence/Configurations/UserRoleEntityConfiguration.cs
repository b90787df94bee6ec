/*
 * Maps UserRole as the join between User and Role, with DATETIME timestamps that default to NOW()
 * on insert.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class UserRoleEntityConfiguration : IEntityTypeConfiguration<UserRole>
    {
        public void Configure(EntityTypeBuilder<UserRole> builder)
        {

            // The composite key lets a user hold a given role only once, so inserting the same
            // UserId and RoleId pair a second time fails.
            builder.HasKey(ur => new { ur.UserId, ur.RoleId });

            builder.Property(p => p.CreatedAt).HasColumnType("DATETIME").HasDefaultValueSql("NOW()");

            builder.Property(p => p.UpdatedAt).HasColumnType("DATETIME").HasDefaultValueSql("NOW()");

            // Both links are required, so by EF Core convention deleting a Role or a User cascades
            // to its UserRole rows unless other configuration changes that.
            builder.HasOne(e => e.Role)
                   .WithMany(e => e.UserRoles)
                   .HasForeignKey(ur => ur.RoleId)
                   .IsRequired();

            builder.HasOne(e => e.User)
                   .WithMany(e => e.UserRoles)
                   .HasForeignKey(ur => ur.UserId)
                   .IsRequired();
        }
    }
}
