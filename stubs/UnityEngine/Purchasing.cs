// Stand-in for Unity IAP (UnityEngine.Purchasing): the app store. A purchase is declined (unpaid)
// unless a test's own call makes the next one pay.
using System;

namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, UserCancelled }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        public string id { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public string receipt { get; internal set; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public interface IStoreListener
    {
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public static class UnityPurchasing
    {
        private static int receipts;

        static UnityPurchasing() { StandIn.Engine.Resetting += () => PayNextPurchaseAt = null; }

        /// <summary>Set by a test only: the next purchase is paid at that price.</summary>
        public static string PayNextPurchaseAt { get; set; }

        /// <summary>The store answers the listener: declined, unless the next purchase was set to pay.</summary>
        public static void InitiatePurchase(IStoreListener listener, string productId)
        {
            var product = new Product { id = productId, metadata = new ProductMetadata { localizedPriceString = PayNextPurchaseAt ?? "" } };
            if (PayNextPurchaseAt == null)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            PayNextPurchaseAt = null;
            product.receipt = "receipt-" + (++receipts) + "-" + productId;
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }
    }
}
