/*
 * Adds nothing of its own for UserPlans: Configure only passes the builder on to DataEntityConfig,
 * so the base class alone shapes this entity.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public  class UserPlansEntityConfiguration : DataEntityConfig<UserPlans>
    {
        public override void Configure(EntityTypeBuilder<UserPlans> builder)
        {
            base.Configure(builder);
        }
    }
}
