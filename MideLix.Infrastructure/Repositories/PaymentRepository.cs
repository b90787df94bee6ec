/*
 * Stores and reads Payment records, loading the related User, Plan and Code with every read except
 * the update that takes a whole Payment. Both update methods change the loaded entity and then
 * call SaveChangesAsync.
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
    public class PaymentRepository : IPaymentRepository
    {
        private readonly IApplicationDbContext dbContext;

        public PaymentRepository(IApplicationDbContext dbContext)
        {
            this.dbContext = dbContext;
        }

        public async Task<Payment> CreatePayment(Payment payment)
        {
            var result = await dbContext.AddEntity(payment);
            // An AddEntity result of exactly 1 counts as success; any other value, including 0,
            // throws.
            if (result == 1)
            {
                return payment;
            }
            else
            {
                throw new Exception("No se pudo guardar el resgitro");
            }
        }

        public async Task<List<Payment>> GetAll()
        {
            return await dbContext.Payments
                .Include(p => p.User)
                .Include(p => p.Plan)
                .Include(p => p.Code)
                .ToListAsync();
        }

        /// <summary>
        /// Loads the payment through GetById, so the related entities are included in the returned
        /// entity.
        /// </summary>
        public async Task<Payment> UpdatePayment(int id, DateTime? fechaPago)
        {
            var entity = await GetById(id);

            // A date marks the payment as pending with that deadline; null clears pending and sets
            // the deadline to the current local time, not UTC.
            entity.PagoPendiente = fechaPago.HasValue;
            entity.FechaLimitePago = fechaPago ?? DateTime.Now;
            
            await dbContext.SaveChangesAsync();
            return entity;
        }

        public async Task<Payment> GetById(int id)
        {
            return await dbContext.Payments
                .Include(p => p.User)
                .Include(p => p.Plan)
                .Include(p => p.Code)
                .FirstOrDefaultAsync(r => r.Id == id);
        }

        public async Task<Payment> GetByOrder(string id)
        {
            return await dbContext.Payments
                .Include(p => p.User)
                .Include(p => p.Plan)
                .Include(p => p.Code)
                .FirstOrDefaultAsync(r => r.OrderId == id);
        }

        public async Task<List<Payment>> GetByUser(string userId)
        {
            return await dbContext.Payments
                .Include(p => p.User)
                .Include(p => p.Plan)
                .Include(p => p.Code)
                .Where(f => f.User.Id.ToString() == userId)
                .ToListAsync();
        }

        public async Task<Payment> UpdatePayment(Payment payment)
        {
            // This read is synchronous and loads no related entities.
            var entity = dbContext.Payments.FirstOrDefault(r => r.Id == payment.Id);
            UpdatePaymentProperties(payment, entity);
            await dbContext.SaveChangesAsync();
            return entity;
        }

        private void UpdatePaymentProperties(Payment newValues, Payment oldValues)
        {
            
        }
    }
}
