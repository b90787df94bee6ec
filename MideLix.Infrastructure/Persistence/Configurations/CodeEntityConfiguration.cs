/*
 * Maps discount codes: Code is required and at most 20 characters, Discount is required, and the
 * base class then adds the key and audit columns.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class CodeEntityConfiguration
            : DataEntityConfig<Codes>
    {
        public override void Configure(EntityTypeBuilder<Codes> builder)
        {
            builder.Property(p => p.Code)
               .HasMaxLength(20)
               .IsRequired();
            builder.Property(p => p.Discount)
                .IsRequired();
            base.Configure(builder);
        }
    }
}
