/*
 * Stores and queries discount codes through the application database context. Deletion is a soft
 * delete that sets Deleted, and the list and by-id reads skip those rows. CheckForExpiredCodes
 * reads the active codes through GetActiveCodes and writes each one whose end date has passed back
 * through UpdateCode with Active set to false. IsCodeNotUsedByUser consults the per-user UserCodes
 * rows to see whether a user has exhausted a code.
 */
using MideLix.Application.Interfaces;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MideLix.Infrastructure.Repositories
{
    public class CodeRepository : ICodeRepository
    {
        private readonly IApplicationDbContext dbContext;

        public CodeRepository(IApplicationDbContext dbContext)
        {
            this.dbContext = dbContext;
        }

        /// <summary>
        /// Returns the same instance it was given and ignores the value AddEntity produces.
        /// </summary>
        public async Task<Codes> CreateCode(Codes code)
        {
            await dbContext.AddEntity(code);
            return code;
        }

        public async Task DeleteCode(int id)
        {
            var entity = await dbContext.Codes.FirstOrDefaultAsync(c => c.Id == id);
            entity.Deleted = true;
            await dbContext.SaveChangesAsync();
        }

        public async Task<List<Codes>> GetActiveCodes()
        {
            // A code must be both not deleted and flagged Active to appear here.
            return await dbContext.Codes.Where(c => !c.Deleted && c.Active).ToListAsync();
        }

        public Task<bool> GetByCode(string code)
        {
            // Unlike the list and by-id reads, this lookup and GetEntityByCode also match codes
            // flagged Deleted.
            return dbContext.Codes.AnyAsync(c => c.Code == code);
        }

        public Task<Codes> GetEntityByCode(string code)
        {
            return dbContext.Codes.FirstOrDefaultAsync(c => c.Code == code);
        }

        public async Task<Codes> GetCodeById(int id)
        {
            return await dbContext.Codes.Where(c => !c.Deleted).FirstOrDefaultAsync(c => c.Id == id);
        }

        public async Task<List<Codes>> GetCodes()
        {
            return await dbContext.Codes.Where(c => !c.Deleted).OrderByDescending(c => c.CreatedAt).ToListAsync();
        }

        /// <summary>
        /// Only Code, Discount, the two dates, ValidUses and Active are copied from the argument;
        /// Id, Deleted and any other fields of the stored row keep their values.
        /// </summary>
        public async Task<Codes> UpdateCode(int id, Codes code)
        {
            var entity = await dbContext.Codes.FirstOrDefaultAsync(c => c.Id == id);
            entity.Code = code.Code;
            entity.Discount = code.Discount;
            entity.StartDate = code.StartDate;
            entity.EndDate = code.EndDate;
            entity.ValidUses = code.ValidUses;
            entity.Active = code.Active;
            await dbContext.SaveChangesAsync();
            return entity;
        }

        public async Task CheckForExpiredCodes()
        {
            foreach (var c in await GetActiveCodes())
            {
                if (c.EndDate.HasValue)
                {
                    // EndDate is compared against UTC time, so an EndDate of 10:00 is expired once
                    // UTC reaches 10:00 and one second; a code with no EndDate is never
                    // deactivated here.
                    if (DateTime.UtcNow > c.EndDate.Value)
                    {
                        c.Active = false;
                        // Each expired code is looked up again by id and saved on its own.
                        await UpdateCode(c.Id, c);
                    }
                }
            }
        }

        public async Task<bool> IsCodeNotUsedByUser(string userId, int codeId)
        {
            // The result is false only when a UserCodes row for this user and code has ValidUses
            // of zero; with no row, or a row with ValidUses 2, it is true. Guid.Parse throws
            // FormatException when userId is not a GUID.
            return !await dbContext.UserCodes.AnyAsync(uc => uc.UserId == Guid.Parse(userId) && uc.CodesId == codeId && uc.ValidUses == 0);
        }
    }
}
