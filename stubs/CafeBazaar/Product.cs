// Stand-in for the store's billing library, which these machines lack. No store is reached: a purchase is
// answered unpaid, unless a test's own call to MarkNextPurchasePaid has marked the next one paid.
namespace CafeBazaar.Billing
{
    /// <summary>
    /// A store product, as GetSkuDetails lists them; this stand-in never lists any.
    /// </summary>
    public class Product
    {
    }
}
