// Stand-in for the store's billing library, which these machines lack. No store is reached: a purchase is
// answered unpaid, unless a test's own call to MarkNextPurchasePaid has marked the next one paid.
namespace CafeBazaar.Billing
{
    public enum PurchaseState
    {
        Purchased,
        Refunded
    }
}
