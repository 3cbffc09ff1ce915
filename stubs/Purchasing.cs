// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that holds the builder's products, available and
// without receipt, and answers every purchase unpaid (OnPurchaseFailed). Nothing here makes it pay.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum PurchaseProcessingResult { Complete }

    public class ProductDefinition
    {
        public ProductDefinition(string id) => this.id = storeSpecificId = id;
        public string id { get; }
        public string storeSpecificId { get; }
    }

    public class Product
    {
        public Product(string id) => definition = new ProductDefinition(id);
        public ProductDefinition definition { get; }
        public bool availableToPurchase => true;
        public bool hasReceipt => false;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct) => this.purchasedProduct = purchasedProduct;
        public Product purchasedProduct { get; }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        /// <summary>
        /// The product type is ignored here; Unity IAP uses it to treat consumables and
        /// non-consumables differently.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store { listener = listener, products = builder.products };
            // OnInitialized is called before Initialize returns; Unity IAP reports initialisation
            // later, asynchronously.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider
        {
            internal IStoreListener listener;
            public ProductCollection products { get; internal set; }
            public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            /// <summary>
            /// Gives null for an interface such as IAppleExtensions, where Unity IAP returns the
            /// store's extension.
            /// </summary>
            public T GetExtension<T>() => default;
        }
    }
}
