/*
 * User account contract: lookup by id or email, creation with a password and role, updates,
 * bool-returning state changes, email confirmation and SMS tokens, and plan, code and certificate
 * updates.
 */
namespace MideLix.Core.Repositories;

using Entities;

public interface IUserRepository
{
    Task<List<User>> GetUsers();
    Task<User> GetUserById(string id);
    Task<User> GetUserByEmail(string email);
    Task<User> CreateUser(User user, string password, string role);
    Task<User> UpdateUser(string id, User user, bool onlyPassword, string password = "");
    Task<bool> DeleteUser(string id);
    Task<bool> ActivateUser(string id);
    Task<bool> UnblockUser(string id);
    Task<bool> ConfirmUser(string id);
    Task<string> GenerateEmailConfirmationTokenAsync(User user);
    Task<User> UpdateUserPassword(string id, string password);
    /// <summary>
    /// The plan and code setters take a Guid user id, while the other id-taking methods use a
    /// string.
    /// </summary>
    Task SetUserPlan(Guid userId, int planId, bool addCertificates, int paymentId);
    Task SetUserCode(Guid userId, int codeId);
    Task UpdateCertificates(string email);

    Task<string> GetSmsToken(string email);
}
