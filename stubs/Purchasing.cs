// Stand-in for Unity IAP (UnityEngine.Purchasing), only what Purchaser calls. It answers unpaid:
// with PriceList null (the default) Initialize fails as on a device with no store. Only a test may
// set PriceList (product id -> price); then Initialize succeeds with the listed products and a
// purchase of one completes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { ProductUnavailable }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class ProductDefinition { public string id; }
    public class ProductMetadata { public string localizedPriceString; }
    public class Product { public ProductDefinition definition; public ProductMetadata metadata; }
    public class PurchaseEventArgs { public Product purchasedProduct; }

    public class ProductCollection
    {
        public Product[] all;
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal List<string> ids = new List<string>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        /// <summary>
        /// This stub drops the product type, while Unity IAP keeps it for each product.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type) { ids.Add(id); return this; }
    }

    public static class UnityPurchasing
    {
        public static Dictionary<string, string> PriceList;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (PriceList == null) { listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable); return; }
            var all = builder.ids.Where(PriceList.ContainsKey).Select(id => new Product
                { definition = new ProductDefinition { id = id }, metadata = new ProductMetadata { localizedPriceString = PriceList[id] } });
            // In this stub OnInitialized runs before Initialize returns, while Unity IAP reports
            // it later, once the store answers.
            listener.OnInitialized(new Store { listener = listener, products = new ProductCollection { all = all.ToArray() } }, null);
        }

        class Store : IStoreController
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }
            public void InitiatePurchase(Product p)
            {
                if (p == null) listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                else listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
            }
        }
    }
}
