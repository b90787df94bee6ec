/*
 * Maps payments for EF Core: the user, plan and amount columns are required, the code reference is
 * explicitly optional, and each payment belongs to one user who holds a collection of payments.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations
{
    public class PaymentEntityConfiguration : DataEntityConfig<Payment>
    {
        public override void Configure(EntityTypeBuilder<Payment> builder)
        {
            builder.Property(p => p.UserId)
                .IsRequired();
            
            builder.Property(p => p.PlanId)
                .IsRequired();
               
            // IsRequired(false) makes the column nullable, so a payment without a code is valid.
            builder.Property(p => p.CodeId)
                .IsRequired(false);

            builder.Property(p => p.PlanId)
                .IsRequired();

            builder.Property(p => p.SubTotal)
                .IsRequired();

            builder.Property(p => p.Total)
                .IsRequired();

            builder.HasOne(p => p.User)
                .WithMany(u => u.Payment);

            base.Configure(builder);
        }
    }
}
