/*
 * Makes the consultation reason's description mandatory and caps it at 50 characters, then applies
 * the shared base configuration; requests link to it from their own configuration.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MideLix.Infrastructure.Persistence.Configurations;

public class MotivoConsultaEntityConfig : DataEntityConfig<MotivoConsulta>
{
    public override void Configure(EntityTypeBuilder<MotivoConsulta> builder)
    {
        builder.Property(p => p.Descripcion)
            .IsRequired()
            .HasMaxLength(50);
        
        base.Configure(builder);
    }
}
