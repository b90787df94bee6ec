/*
 * Maps User's timestamps to DATETIME columns that default to NOW() on insert and declares the
 * user's two links to plans. It implements IEntityTypeConfiguration directly instead of the
 * DataEntityConfig base.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class UserEntityConfiguration : IEntityTypeConfiguration<User>
    {
        public void Configure(EntityTypeBuilder<User> builder)
        {
            builder.Property(p => p.CreatedAt).HasColumnType("DATETIME").HasDefaultValueSql("NOW()");

            builder.Property(p => p.UpdatedAt).HasColumnType("DATETIME").HasDefaultValueSql("NOW()");

            // A user references one Plan through PlanId; this link is separate from the UserPlans
            // collection, whose rows point back to the user through UserId.
            builder.HasOne(v => v.Plan).WithMany(r => r.Users).HasForeignKey(f => f.PlanId);

            builder.HasMany(v => v.UserPlans).WithOne(r => r.User).HasForeignKey(f => f.UserId);
        }
    }
}
