/*
 * Marks UserCode's UserId and CodesId as required, which makes both columns NOT NULL, then applies
 * the shared DataEntityConfig rules. No relationships are declared in this class.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public  class UserCodeEntityConfiguration : DataEntityConfig<UserCode>
    {
        public override void Configure(EntityTypeBuilder<UserCode> builder)
        {
            builder.Property(p => p.UserId).IsRequired(true);
            builder.Property(p => p.CodesId).IsRequired(true);
            base.Configure(builder);
        }
    }
}
