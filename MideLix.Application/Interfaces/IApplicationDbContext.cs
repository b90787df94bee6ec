/*
 * Exposes the application's tables as EF Core DbSets, plus two write methods, so that Application
 * code can query and save without referencing the concrete ApplicationDbContext. The registration
 * resolves this interface to the scoped ApplicationDbContext. Every consumer in one request
 * therefore shares one change tracker, and changes made through any DbSet are written by the next
 * SaveChangesAsync.
 */
using MideLix.Core.Entities;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Interfaces
{
    /// <summary>
    /// The database as the repositories see it; ApplicationDbContext implements it.
    /// </summary>
    public interface IApplicationDbContext
    {
        /// <summary>
        /// Users and Roles are the same tables the Identity stores use through
        /// AddEntityFrameworkStores.
        /// </summary>
        DbSet<User> Users { get; }
        DbSet<Role> Roles { get; }
        DbSet<Ciudades> Ciudades { get; }
        DbSet<Estados> Estados { get; }
        DbSet<Paises> Paises { get; }
        DbSet<Codes> Codes { get; }
        DbSet<BuildingProcess> BuildingProcess { get; }
        DbSet<Colonias> Colonias { get; }
        DbSet<BuildingStatus> BuildingStatus { get; }
        DbSet<AppData> AppData { get; }
        DbSet<TCCVVRN> TCCVVRN { get; }
        DbSet<TCVVRN> TCVVRN { get; }
        DbSet<Request> Requests { get; }
        DbSet<ArancelNotarios> ArancelNotarios { get; }
        DbSet<RegistroPublico> RegistroPublico { get; }
        DbSet<Plan> Plan { get; }
        DbSet<UserPlans> UserPlans { get; }
        DbSet<UserCode> UserCodes { get; }
        DbSet<Payment> Payments { get; }
        DbSet<CondicionTopografica> CondicionTopografica { get; }
        DbSet<EdadVivienda> EdadVivienda { get; }
        DbSet<FactorEspecial> FactorEspecial { get; }
        DbSet<FactorMaterialConstruccion> FactorMaterialConstruccion { get; }
        DbSet<FactorSuperficie> FactorSuperficie { get; }
        DbSet<FactorTipoTecho> FactorTipoTecho { get; }
        DbSet<FactorTopografia> FactorTopografia { get; }
        DbSet<FactorUbicacion> FactorUbicacion { get; }
        DbSet<InfraestructuraServicios> InfraestructuraServicios { get; }
        DbSet<InstalacionEspecial> InstalacionEspecial { get; }
        DbSet<Mantenimiento> Mantenimiento { get; }
        DbSet<TipoAcabado> TipoAcabado { get; }
        DbSet<TipoPlan> TipoPlan { get; }
        DbSet<TipoConsulta> TipoConsulta { get; }
        DbSet<MotivoConsulta> MotivoConsulta { get; }

        /// <summary>
        /// Returns Task&lt;int&gt; like SaveChangesAsync; what it adds and saves is decided by the
        /// implementing context.
        /// </summary>
        Task<int> AddEntity<T>(T entity) where T : class;
        /// <summary>
        /// Same signature as DbContext.SaveChangesAsync, so the context satisfies it without extra
        /// code; the int is the number of state entries written.
        /// </summary>
        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
    }
}
