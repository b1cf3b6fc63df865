// Stand-in for the store's billing library, which these machines lack. No store is reached: a purchase is
// answered unpaid, unless a test's own call to MarkNextPurchasePaid has marked the next one paid.
using System;
using System.Collections.Generic;

namespace CafeBazaar.Billing
{
    public static class BazaarBilling
    {
        static readonly HashSet<string> bought = new HashSet<string>();
        static bool nextPurchasePaid;

        public static bool IsInited { get; private set; }

        public static void Init(Action<BazaarResponse<object>> callback)
        {
            IsInited = true;
            callback(BazaarResponse<object>.Success(new object()));
        }

        /// <summary>
        /// For tests only: the next purchase is answered as paid.
        /// </summary>
        public static void MarkNextPurchasePaid()
        {
            nextPurchasePaid = true;
        }

        public static void Purchase(string productId, Action<BazaarResponse<Purchase>> callback)
        {
            if (!nextPurchasePaid)
            {
                callback(BazaarResponse<Purchase>.Error("not paid: no store here"));
                return;
            }
            nextPurchasePaid = false;
            bought.Add(productId);
            callback(BazaarResponse<Purchase>.Success(new Purchase
            {
                ProductId = productId,
                OrderId = Guid.NewGuid().ToString(),
                PurchaseTime = DateTime.Now,
                DeveloperPayload = "",
                State = PurchaseState.Purchased,
                ProductType = ProductType.InApp
            }));
        }

        public static void Consume(string productId, Action<BazaarResponse<object>> callback)
        {
            callback(bought.Remove(productId) ? BazaarResponse<object>.Success(productId) : BazaarResponse<object>.Error("not bought: " + productId));
        }

        public static void GetSkuDetails(string[] productIds, Action<BazaarResponse<List<Product>>> callback)
        {
            callback(BazaarResponse<List<Product>>.Error("no store here"));
        }
    }
}
