/*
 * An Entity Framework Core context that holds the Identity tables (users, roles and user-role
 * links keyed by Guid) alongside the application's own tables, with column mappings taken from
 * configuration classes in this assembly. Every save first stamps AuditableEntity rows with UTC
 * times and the current user's full name, or "System" when no user can be found. The async save
 * also records the user of the first newly added IUserInRole row, and after the save it runs raw
 * SQL on AspNetUserRoles for that user. Failures in saving and migrating are logged and then
 * thrown again.
 */
using MideLix.Application.Interfaces;
using MideLix.Core.Common;
using MideLix.Core.Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Infrastructure.Persistence
{
    /// <summary>
    /// UserRole takes the place of Identity's default join entity, so the user-role table maps
    /// through that class.
    /// </summary>
    public class ApplicationDbContext : IdentityDbContext<User, Role, Guid,  IdentityUserClaim<Guid>, UserRole, IdentityUserLogin<Guid>, IdentityRoleClaim<Guid>, IdentityUserToken<Guid>>, IApplicationDbContext
    {
        /// <summary>
        /// Used only to find the current user for the audit stamps; outside a request its
        /// HttpContext is null, and the stamps fall back to "System".
        /// </summary>
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Receives EF Core's error-level messages (see OnConfiguring) and the exceptions caught
        /// while saving or migrating.
        /// </summary>
        private readonly ILogger<ApplicationDbContext> _logger;

        public ApplicationDbContext(IHttpContextAccessor httpContextAccessor, ILogger<ApplicationDbContext> logger)
        {
            _httpContextAccessor = httpContextAccessor;
            _logger = logger;
        }

        /// <summary>
        /// Each set maps one table, and the column details come from the configuration classes
        /// applied in OnModelCreating.
        /// </summary>
        public DbSet<Ciudades> Ciudades { get; set; }
        public DbSet<Estados> Estados { get; set; }
        public DbSet<Paises> Paises { get; set; }
        public DbSet<Codes> Codes { get; set; }
        public DbSet<BuildingProcess> BuildingProcess { get; set; }
        public DbSet<Colonias> Colonias { get; set; }
        public DbSet<BuildingStatus> BuildingStatus { get; set; }
        public DbSet<AppData> AppData { get; set; }
        public DbSet<TCCVVRN> TCCVVRN { get; set; }
        public DbSet<TCVVRN> TCVVRN { get; set; }
        public DbSet<Request> Requests { get; set; }
        public DbSet<ValoresAcuerdoColoniaComercial> ValoresAcuerdoColoniaComercial { get; set; }
        public DbSet<ValoresAcuerdoCategoriaComercial> ValoresAcuerdoCategoriaComercial { get; set; }
        public DbSet<ConstruccionAdicional> ConstruccionAdicional { get; set; }
        public DbSet<ConstruccionProceso> ConstruccionProceso { get; set; }
        public DbSet<ArancelNotarios> ArancelNotarios { get; set; }
        public DbSet<RegistroPublico> RegistroPublico { get; set; }
        public DbSet<Plan> Plan { get; set; }
        public DbSet<UserPlans> UserPlans { get; set; }
        public DbSet<UserCode> UserCodes { get; set; }
        public DbSet<Payment> Payments { get; set; }
        public DbSet<CondicionTopografica> CondicionTopografica { get; set; }
        public DbSet<EdadVivienda> EdadVivienda { get; set; }
        public DbSet<FactorEspecial> FactorEspecial { get; set; }
        public DbSet<FactorMaterialConstruccion> FactorMaterialConstruccion { get; set; }
        public DbSet<FactorSuperficie> FactorSuperficie { get; set; }
        public DbSet<FactorTipoTecho> FactorTipoTecho { get; set; }
        public DbSet<FactorTopografia> FactorTopografia { get; set; }
        public DbSet<FactorUbicacion> FactorUbicacion { get; set; }
        public DbSet<InfraestructuraServicios> InfraestructuraServicios { get; set; }
        public DbSet<InstalacionEspecial> InstalacionEspecial { get; set; }
        public DbSet<Mantenimiento> Mantenimiento { get; set; }
        public DbSet<TipoAcabado> TipoAcabado { get; set; }
        public DbSet<TipoPlan> TipoPlan { get; set; }
        public DbSet<TipoConsulta> TipoConsulta { get; set; }
        public DbSet<MotivoConsulta> MotivoConsulta { get; set; }

        public ApplicationDbContext(DbContextOptions<ApplicationDbContext> options, IHttpContextAccessor httpContextAccessor, ILogger<ApplicationDbContext> logger)
            : base(options)
        {
            _httpContextAccessor = httpContextAccessor;
            _logger = logger;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // With LogLevel.Error, LogTo forwards only messages at Error level or above; each
            // message text is wrapped in a new Exception so it is logged as an error entry.
            optionsBuilder.LogTo(a => _logger.LogError(new Exception(a), "DB query error"), LogLevel.Error);
            base.OnConfiguring(optionsBuilder);
        }

        protected override void OnModelCreating(ModelBuilder builder)
        {
            // Applies every IEntityTypeConfiguration found in this assembly, such as
            // AppDataEntityConfiguration; base.OnModelCreating then adds the Identity table
            // mappings.
            builder.ApplyConfigurationsFromAssembly(Assembly.GetExecutingAssembly());
            base.OnModelCreating(builder);

        }

        /// <summary>
        /// Stamps audit fields before the synchronous save; unlike SaveChangesAsync, it neither
        /// logs failures nor updates AspNetUserRoles.
        /// </summary>
        public override int SaveChanges()
        {
            try
            {
                AddAuditInformation();
                return base.SaveChanges();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Goes through SaveChangesAsync, so audit stamping applies and every other pending change
        /// tracked by this context is written too; the result is the count of state entries
        /// written.
        /// </summary>
        public Task<int> AddEntity<T>(T entity) where T : class
        {
            Add<T>(entity);
            return SaveChangesAsync();
        }

        public override async Task<int> SaveChangesAsync(CancellationToken cancellationToken = new CancellationToken())
        {
            try
            {
                AddAuditInformation();
                // Read before the save because a successful save turns Added entries into
                // Unchanged, after which the new role link could no longer be found.
                var userId = GetNewUserInRoleId();

                var result = await base.SaveChangesAsync(cancellationToken);
                // The role link's copied ids are filled once the save has stored the row, before
                // the caller goes on with this context.
                if(!string.IsNullOrEmpty(userId))
                {
                  UpdateRoleIdAndUserId(userId);
                }

                return result;
            }
            catch (DbUpdateException x)
            {
                // GetBaseException walks to the innermost exception, and that exception is logged
                // instead of the wrapper; the bare throw keeps the original stack.
                var error = x.GetBaseException();
                _logger.LogError(error, "base error when Updating Database:");
                throw;
            }
            catch (Exception x)
            {
                _logger.LogError(x, "error Saving Database");
                throw;
            }

        }

        /// <summary>
        /// Returns the UserId as text for the first tracked IUserInRole entity in Added state, or
        /// an empty string when there is none; if several are added, only the first user's rows get
        /// the follow-up update.
        /// </summary>
        private string GetNewUserInRoleId()
        {
            var entity = ChangeTracker.Entries()
                .FirstOrDefault(x => x.Entity is IUserInRole && x.State == EntityState.Added);

            return entity == null ? String.Empty : ((IUserInRole)entity.Entity)?.UserId.ToString() ?? String.Empty;
        }

        /// <summary>
        /// Added entries get both creation and update stamps, modified entries get only update
        /// stamps, and deleted or unchanged entries are left alone.
        /// </summary>
        private void AddAuditInformation()
        {
            var entries = ChangeTracker.Entries().Where(
                            x => x.Entity is AuditableEntity && (x.State == EntityState.Added || x.State == EntityState.Modified));

            var entities = entries as EntityEntry[] ?? entries.ToArray();

            // With nothing to stamp, the method returns before GetUserId and so skips the user
            // lookup.
            if (!entities.Any())
                return;

            var userId = GetUserId();

            foreach (var entityEntry in entities)
            {
                // DateTime.UtcNow is read separately for each field, so CreatedAt and UpdatedAt on
                // a new row can differ by a few ticks.
                if (entityEntry.State == EntityState.Added)
                {
                    ((AuditableEntity)entityEntry.Entity).CreatedAt = DateTime.UtcNow;
                    ((AuditableEntity)entityEntry.Entity).CreatedBy = userId;
                }

                ((AuditableEntity)entityEntry.Entity).UpdatedAt = DateTime.UtcNow;
                ((AuditableEntity)entityEntry.Entity).UpdatedBy = userId;
            }
            
        }

        /// <summary>
        /// Returns a display name rather than an id: Name and LastName joined by one space. It
        /// gives "System" when there is no HttpContext, no UserManager among the request services,
        /// or no user for the request's principal. It blocks on GetUserAsync.
        /// </summary>
        private string GetUserId()
        {
            var httpContext = _httpContextAccessor.HttpContext;
            var userManager = httpContext?.RequestServices.GetService<UserManager<User>>();
            if (userManager == null)
                return "System";
            userManager.GetUserId(httpContext.User);
            var user = userManager.GetUserAsync(httpContext.User).GetAwaiter().GetResult();
            return user == null ? "System" : user.Name + " " + user.LastName;
        }

        public void Migrate()
        {
            try
            {
                // Failures are logged and thrown again, so the application does not start against an
                // unmigrated schema.
                Database.Migrate();
            }
            catch (Exception x)
            {
                _logger.LogError(x,"Error trying to migrate Database");
                throw;
            }
        }

        /// <summary>
        /// Copies RoleId into RoleId1 and UserId into UserId1 on every AspNetUserRoles row of the
        /// given user; ExecuteSqlRaw sends {0} as a database parameter. For example, a user with
        /// two role rows updates 2 rows, which gives true.
        /// </summary>
        private bool UpdateRoleIdAndUserId(string id)
        {
            string query = "UPDATE AspNetUserRoles SET RoleId1 = RoleId, UserId1= UserId WHERE UserId = {0} ";
            return Database.ExecuteSqlRaw(query, id) > 0;
        }

    }
}
