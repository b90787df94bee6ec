/*
 * Payment storage contract with lookups by id, user id or order id, and two UpdatePayment
 * overloads: one for a whole entity and one for an id with an optional date.
 */
namespace MideLix.Core.Repositories;

using Entities;

public interface IPaymentRepository
{
    Task<Payment> CreatePayment(Payment payment);
    Task<Payment> UpdatePayment(Payment payment);
    Task<List<Payment>> GetAll();
    Task<Payment> GetById(int id);
    Task<List<Payment>> GetByUser(string userId);
    Task<Payment> GetByOrder(string id);
    Task<Payment> UpdatePayment(int id, DateTime? fechaPago);
}
