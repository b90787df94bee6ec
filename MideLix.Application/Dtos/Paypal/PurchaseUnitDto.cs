/*
 * Represents one purchase unit of an OrderDto: the amount with breakdown, line items, payee and
 * payment instruction, plus ReferenceId, InvoiceId and CustomId and descriptive text. The items'
 * amounts and the breakdown's ItemTotal are separate fields, and nothing here checks that they
 * agree.
 */
using System.Collections.Generic;

namespace MideLix.Application.Dtos.Paypal
{
    public class PurchaseUnitDto
    {
        public AmountWithBreakdownDto AmountWithBreakdown;
        public string CustomId;
        public string Description;
        public string Id;
        public string InvoiceId;
        public List<ItemDto> Items;
        public PayeeDto Payee;
        public PaymentInstructionDto PaymentInstruction;
        public string ReferenceId;
        public string SoftDescriptor;
    }
}
