/*
 * Maps Role's CreatedAt and UpdatedAt to DATETIME columns that the database fills with NOW() on
 * insert. It implements IEntityTypeConfiguration directly instead of the DataEntityConfig base.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Runtime.InteropServices.JavaScript;
using System.Security.Cryptography.X509Certificates;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class RoleEntityConfiguration : IEntityTypeConfiguration<Role>
    {
        public void Configure(EntityTypeBuilder<Role> builder)
        {
            builder.Property(p => p.CreatedAt).HasColumnType("DATETIME").HasDefaultValueSql("NOW()");

            // The default applies only on insert, so this mapping never refreshes UpdatedAt when a
            // row is later updated.
            builder.Property(p => p.UpdatedAt).HasColumnType("DATETIME").HasDefaultValueSql("NOW()");
        }
    }
}
