/*
 * Lists Paises, Estados by paisId, and Ciudades by estadoId.
 */
namespace MideLix.Core.Repositories;

using Entities;

public interface ILocationRepository
{
    Task<List<Ciudades>> GetCiudades(int estadoId);
    Task<List<Estados>> GetEstados(int paisId);
    Task<List<Paises>> GetPaises();
}
