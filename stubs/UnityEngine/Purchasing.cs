// Stand-in for Unity IAP (UnityEngine.Purchasing): the app store. A purchase is declined (unpaid)
// unless a test's own call makes the next one pay; the receipt of a paid purchase is the store's,
// for the game server to check.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, UserCancelled }

    public enum InitializationFailureReason { NoProductsAvailable }

    public enum ProductType { Consumable }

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

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    /// <summary>The products the store is asked to sell.</summary>
    public class ConfigurationBuilder
    {
        internal readonly List<string> products = new List<string>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(id);
            return this;
        }
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public static class UnityPurchasing
    {
        private static int receipts;

        static UnityPurchasing()
        {
            StandIn.Engine.Resetting += () =>
            {
                PayNextPurchaseAt = null;
                PaidReceipts.Clear();
            };
        }

        /// <summary>Set by a test only: the next purchase is paid at that price.</summary>
        public static string PayNextPurchaseAt { get; set; }

        /// <summary>The receipts of paid purchases that the game server has not yet credited.</summary>
        internal static readonly HashSet<string> PaidReceipts = new HashSet<string>();

        /// <summary>The store is ready to sell the builder's products, or fails with none.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener);
            if (builder.products.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
            else listener.OnInitialized(store, store);
        }

        private class Store : IStoreController, IExtensionProvider
        {
            private readonly IStoreListener listener;

            public Store(IStoreListener listener) { this.listener = listener; }

            /// <summary>The store answers the listener: declined, unless the next purchase was set to pay.</summary>
            public void InitiatePurchase(string productId)
            {
                var product = new Product { id = productId, metadata = new ProductMetadata { localizedPriceString = PayNextPurchaseAt ?? "" } };
                if (PayNextPurchaseAt == null)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                PayNextPurchaseAt = null;
                product.receipt = "receipt-" + (++receipts) + "-" + productId;
                PaidReceipts.Add(product.receipt);
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
        }
    }
}
