/*
 * Contract for Codes records: create, update and delete by id, lookup by code string as a bool or
 * as the entity, listing of active codes, an expiry check, and a per-user usage check.
 */
namespace MideLix.Core.Repositories;

using Entities;

public interface ICodeRepository
{
    Task<List<Codes>> GetCodes();
    Task<Codes> GetCodeById(int id);

    Task<Codes> CreateCode(Codes code);
    Task<Codes> UpdateCode(int id, Codes code);
    Task DeleteCode(int id);
    Task<bool> GetByCode(string code);

    Task<List<Codes>> GetActiveCodes();

    Task CheckForExpiredCodes();

    Task<bool> IsCodeNotUsedByUser(string userId, int codeId);
    Task<Codes> GetEntityByCode(string code);
}
