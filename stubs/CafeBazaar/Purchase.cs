// Stand-in for the store's billing library, which these machines lack. No store is reached: a purchase is
// answered unpaid, unless a test's own call to MarkNextPurchasePaid has marked the next one paid.
using System;

namespace CafeBazaar.Billing
{
    public class Purchase
    {
        public string ProductId { get; set; }
        public string OrderId { get; set; }
        public DateTime PurchaseTime { get; set; }
        public string DeveloperPayload { get; set; }
        public PurchaseState State { get; set; }
        public ProductType ProductType { get; set; }
    }
}
