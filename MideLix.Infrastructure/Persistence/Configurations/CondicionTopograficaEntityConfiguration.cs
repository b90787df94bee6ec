/*
 * Maps topographic conditions: the key column is renamed, Condicion is required and at most 7
 * characters, and each condition is the principal for many FactorTopografia rows.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations;

public class CondicionTopograficaEntityConfiguration
            : DataEntityConfig<CondicionTopografica>
{
    public override void Configure(EntityTypeBuilder<CondicionTopografica> builder)
    {
        // Raw SQL must use this column name rather than Id, and the base class still makes this
        // same property the auto-increment key.
        builder.Property(p => p.Id).HasColumnName("IdCondicionTopografia");

        builder.Property(p => p.Condicion)
               .HasMaxLength(7)
               .IsRequired();

        builder.HasMany(v => v.FactorTopografia)
               .WithOne(r => r.CondicionTopografica)
               .HasForeignKey(f => f.IdCondicionTopografia);

        base.Configure(builder);
    }
}
