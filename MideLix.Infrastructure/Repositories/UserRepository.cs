/*
 * Keeps user accounts in the application database, combining direct entity edits through the
 * context with the Identity user manager for creation, roles, passwords and tokens. Reads eagerly
 * load roles, plans and payments so callers get a populated graph. Most updates load a tracked
 * user by its GUID string, change fields, then save once through the context. Plan purchases,
 * promo-code use and certificate consumption also live here, each changing the user's current
 * non-deleted plan row or code row and saving once.
 */
using AutoMapper;
using FluentValidation;
using FluentValidation.Results;
using MideLix.Application.Interfaces;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UserRole = MideLix.Core.Entities.UserRole;

namespace MideLix.Infrastructure.Repositories
{
    public class UserRepository : IUserRepository
    {
        private readonly IApplicationDbContext dbContext;
        private readonly UserManager<User> userManager;

        public UserRepository(IApplicationDbContext dbContext, UserManager<User> userManager)
        {
            this.dbContext = dbContext;
            this.userManager = userManager;
        }

        public Task<List<User>> GetUsers()
        {
            return dbContext.Users
                .Include(u => u.UserRoles)
                .ThenInclude(ur => ur.Role)
                .Include(i => i.Payment)
                .Include(p => p.UserPlans)
                .ToListAsync();
        }

        /// <summary>
        /// Returns null when Identity rejects the user or password. On success it reloads the
        /// account by email before assigning the role.
        /// </summary>
        public async Task<User> CreateUser(User user, string password, string role)
        {
            var result = await userManager.CreateAsync(user, password);
            User identityUser = null;

            if (result.Succeeded == true)
            {
                identityUser = await userManager.FindByEmailAsync(user.Email);
                await userManager.AddToRoleAsync(identityUser, role);

                return identityUser;
            }
            return identityUser;
        }

        public async Task<string> GenerateEmailConfirmationTokenAsync(User user)
        {
            var token = await userManager.GenerateEmailConfirmationTokenAsync(user);
            return token;
        }

        /// <summary>
        /// Plan is included twice because each ThenInclude follows a single path. The second
        /// Include reaches TipoPlan next to TipoConsulta. A non-GUID id makes Guid.Parse throw
        /// FormatException before any query runs.
        /// </summary>
        public async Task<User> GetUserById(string id)
        {
            return await dbContext.Users
                 .Include(u => u.UserPlans)
                .Include(u => u.Plan)
                .ThenInclude(t => t.TipoConsulta)
                .Include(u => u.Plan)
                .ThenInclude(t => t.TipoPlan)
                 .Include(u => u.UserRoles)
                 .ThenInclude(ur => ur.Role)
                 .Where(u => u.Id == Guid.Parse(id)).FirstOrDefaultAsync();
        }
        public async Task<User> GetUserByEmail(string email)
        {
            return await dbContext.Users
                .Include(u => u.UserPlans)
                .Include(u => u.Plan)
                .Include(u => u.UserRoles)
                .ThenInclude(ur => ur.Role)
                .Where(u => u.Email == email).FirstOrDefaultAsync();

        }

        /// <summary>
        /// The password step runs first and may throw, so a refused password stops the profile
        /// change before anything is saved. An empty password leaves the current hash untouched.
        /// </summary>
        public async Task<User> UpdateUser(string id, User user, bool onlyPassword, string password = "")
        {
            var oldUser = await dbContext.Users.FirstOrDefaultAsync(u => u.Id == Guid.Parse(id));

            await SetPassword(oldUser, password);

            if (!onlyPassword)
            {
                SetProperties(user, oldUser);
                // Recomputes the normalized email from the new address so lookups by email match
                // after the change.
                await userManager.UpdateNormalizedEmailAsync(oldUser);
            }

            await dbContext.SaveChangesAsync();
            return user;
        }

        /// <summary>
        /// Resets through a freshly generated reset token, so the current password is not needed.
        /// </summary>
        private async Task SetPassword(User entity, string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return;
            }

            // The user manager checks the password against its validators, stores the hash and
            // renews the security stamp; a refused password is reported as a validation error.
            var result = await userManager.ResetPasswordAsync(entity, await userManager.GeneratePasswordResetTokenAsync(entity), password);
            if (!result.Succeeded)
                throw new ValidationException(result.Errors.Select(e => new ValidationFailure("Password", e.Description)));
        }

        /// <summary>
        /// Copies fields as given, except Company, where null becomes an empty string, and
        /// PhoneNumber, where null keeps the stored number.
        /// </summary>
        private static void SetProperties(User user, User entity)
        {
            entity.Name = user.Name;
            entity.Email = user.Email;
            entity.LastName = user.LastName;
            entity.Company = user.Company ?? string.Empty;
            entity.PhoneNumber = user.PhoneNumber ?? entity.PhoneNumber;
            entity.ViewType = user.ViewType;
        }

        /// <summary>
        /// Soft delete: the row stays and only the flag changes. Returns false when nothing was
        /// written, such as when the flag already had this value.
        /// </summary>
        public async Task<bool> DeleteUser(string id)
        {
            var user = await dbContext.Users.FirstOrDefaultAsync(u => u.Id == Guid.Parse(id));

            user.Deleted = true;
            return await dbContext.SaveChangesAsync() > 0;
        }

        public async Task<bool> ActivateUser(string id)
        {
            var user = await dbContext.Users.FirstOrDefaultAsync(u => u.Id == Guid.Parse(id));

            user.Deleted = false;
            return await dbContext.SaveChangesAsync() > 0;
        }

        public async Task<bool> UnblockUser(string id)
        {
            var user = await dbContext.Users.FirstOrDefaultAsync(u => u.Id == Guid.Parse(id));

            user.LockoutEnd = null;
            return await dbContext.SaveChangesAsync() > 0;
        }

        public async Task<bool> ConfirmUser(string id)
        {
            var user = await dbContext.Users.FirstOrDefaultAsync(u => u.Id == Guid.Parse(id));

            user.EmailConfirmed = true;
            return await dbContext.SaveChangesAsync() > 0;
        }

        public async Task<User> UpdateUserPassword(string id, string password)
        {
            var entity = await dbContext.Users.FirstOrDefaultAsync(u => u.Id == Guid.Parse(id));

            await SetPassword(entity, password);

            await dbContext.SaveChangesAsync();
            return entity;
        }

        /// <summary>
        /// Plan and user are read with First, which throws InvalidOperationException if either is
        /// missing. The current plan is the first user plan not marked deleted.
        /// </summary>
        public async Task SetUserPlan(Guid userId, int planId, bool addCertificates, int paymentId)
        {
            var plan = dbContext.Plan.First(p => p.Id == planId);

            var user = dbContext.Users
                .Include(i=> i.Plan)
                .Include(i=> i.UserPlans)
                .First(u => u.Id == userId);


            var currentUserPlan = user.UserPlans.FirstOrDefault(w => !w.Deleted);

            if (currentUserPlan != null)
            {
                // Buying the same plan again renews the existing row in place instead of adding a
                // row.
                if (user.Plan.Id == planId)
                {
                    // Monthly plans (MonthsAvailable set) store null certificates. Otherwise
                    // certificates accumulate only when addCertificates is true: current 3 plus
                    // plan 5 gives 8, while false resets to 5.
                    currentUserPlan.AvailableCertificates = addCertificates == false || plan.MonthsAvailable != null ? plan.MonthsAvailable != null ? null : plan.AvailableCertificates : currentUserPlan.AvailableCertificates + plan.AvailableCertificates;
                    currentUserPlan.MonthsAvailable = plan.MonthsAvailable;
                    currentUserPlan.PaymentId = paymentId;
                    if (plan.MonthsAvailable != null)
                        currentUserPlan.EndDate = DateTime.Now.AddMonths((int)plan.MonthsAvailable);
                    
                }
                else
                {
                    // A different plan retires the old row and starts a new one, moving the user's
                    // PlanId to the new plan.
                    currentUserPlan.Deleted = true;
                    var userPlan = new UserPlans
                    {
                        AvailableCertificates = plan.AvailableCertificates,
                        MonthsAvailable = plan.MonthsAvailable,
                        StartDate = DateTime.Now,
                        UserId = userId,
                        PaymentId = paymentId,
                    };
                    // Only time-based plans get an end date, set to now plus MonthsAvailable
                    // months, e.g. 6 months from the purchase moment.
                    if (plan.MonthsAvailable != null)
                        userPlan.EndDate = DateTime.Now.AddMonths((int)plan.MonthsAvailable);

                    user.PlanId = planId;

                    dbContext.UserPlans.Add(userPlan);
                }
            }
            else
            {
                var userPlan = new UserPlans
                {
                    AvailableCertificates = plan.AvailableCertificates,
                    MonthsAvailable = plan.MonthsAvailable,
                    StartDate = DateTime.Now,
                    UserId = userId,
                    PaymentId = paymentId,
                };
                if (plan.MonthsAvailable != null)
                    userPlan.EndDate = DateTime.Now.AddMonths((int)plan.MonthsAvailable);

                user.PlanId = planId;

                dbContext.UserPlans.Add(userPlan);
            }
            await dbContext.SaveChangesAsync();
        }

        public async Task SetUserCode(Guid userId, int codeId)
        {
            var codes = dbContext.Codes.FirstOrDefault(w => w.Id == codeId);
            // Only a user code row with uses left is reused; exhausted rows are ignored, so a new
            // row gets created instead.
            var userCodes = dbContext.UserCodes.FirstOrDefault(w => w.CodesId == codeId && w.UserId == userId && w.ValidUses > 0);

            if (userCodes != null)
            {
                userCodes.ValidUses = (short)(userCodes.ValidUses - 1);
            }
            else
            {
                var userCode = new UserCode
                {
                    CodesId = codeId,
                    UserId = userId,
                    ValidUses = (short)(codes?.ValidUses - 1 ?? 0),
                };

                dbContext.UserCodes.Add(userCode);
            }

            await dbContext.SaveChangesAsync();
        }

        public async Task UpdateCertificates(string email)
        {
            var user = await GetUserByEmail(email);
            var plan = user.UserPlans.FirstOrDefault(w => !w.Deleted);

            if(plan != null)
            {
                // Only count-based plans consume certificates; monthly plans are unlimited within
                // their dates. A null count fails the > 0 test, so it stays null.
                if(plan.MonthsAvailable == null)
                {
                    if (plan.AvailableCertificates > 0)
                    {
                        // Decrements one certificate per call, e.g. 2 becomes 1, and never goes
                        // below zero because of the check above.
                        plan.AvailableCertificates = plan.AvailableCertificates == null ? null : (int)plan.AvailableCertificates - 1;
                        await dbContext.SaveChangesAsync();
                    }
                }
            }
        }

        public async Task<string> GetSmsToken(string email)
        {
            var user = await userManager.FindByEmailAsync(email);
            // A short-lived phone token; the user's recovery codes are left as they are.
            return await userManager.GenerateTwoFactorTokenAsync(user, TokenOptions.DefaultPhoneProvider);
        }
    }
}
