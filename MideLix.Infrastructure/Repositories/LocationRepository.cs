/*
 * Reads the country, state and city lists used for location selection, each sorted by name and,
 * for states and cities, filtered by the parent id passed in.
 */
using MideLix.Application.Interfaces;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace MideLix.Infrastructure.Repositories
{
    public class LocationRepository : ILocationRepository
    {
        private readonly IApplicationDbContext context;

        public LocationRepository(IApplicationDbContext context)
        {
            this.context = context;
        }

        public async Task<List<Ciudades>> GetCiudades(int estadoId)
        {
            // Cities also drop rows flagged Deleted; states and countries are not filtered on
            // that.
            return await context.Ciudades.OrderBy(c => c.Ciudad).Where(f => (f.RegionID == estadoId && !f.Deleted)).ToListAsync();
        }

        public async Task<List<Estados>> GetEstados(int paisId)
        {
            return await context.Estados.OrderBy(e => e.Estado).Where(f => (f.CountryId == paisId)).ToListAsync();
        }

        public async Task<List<Paises>> GetPaises()
        {
            return await context.Paises.OrderBy(p => p.Pais).ToListAsync();
        }
    }
}
