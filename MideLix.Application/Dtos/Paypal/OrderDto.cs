/*
 * Represents an order: its id, status, intent and timestamps, the payer, the purchase units that
 * carry amounts and items, and links for further actions. Create, update and expiration times are
 * strings, so any date logic must parse them first.
 */
using System.Collections.Generic;

namespace MideLix.Application.Dtos.Paypal
{
    public class OrderDto
    {
        public string CheckoutPaymentIntent;
        public string CreateTime;
        public string ExpirationTime;
        public string Id;
        public List<LinkDescriptionDto> Links;
        public PayerDto Payer;
        public List<PurchaseUnitDto> PurchaseUnits;
        public string Status;
        public string UpdateTime;
    }
}
