// Stand-in for the store: Unity's in-app purchasing (UnityEngine.Purchasing). A billing service is
// not rebuilt. It answers unpaid: every purchase is declined. Only a test's own call may set
// UnityPurchasing.answerPaid; nothing in the game, the start or a setting does.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController _controller, IExtensionProvider _extensions);

        void OnInitializeFailed(InitializationFailureReason _error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs _args);

        void OnPurchaseFailed(Product _product, PurchaseFailureReason _failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(Product _product);
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }

        public bool availableToPurchase { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string _id)
        {
            return all.Find(_product => _product.definition.id == _id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> productIds = new List<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule _module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string _id, ProductType _type)
        {
            // The stub records only the product id and ignores the type, which Unity's builder
            // keeps for each product.
            productIds.Add(_id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// False: the store declines every purchase. Only a test sets it.
        /// </summary>
        public static bool answerPaid;

        /// <summary>
        /// Hands the listener a controller holding the builder's products, all available.
        /// </summary>
        public static void Initialize(IStoreListener _listener, ConfigurationBuilder _builder)
        {
            // The stub calls OnInitialized at once, before Initialize returns, and never calls
            // OnInitializeFailed. Unity instead completes initialization later, through a callback
            // from the store.
            StoreController _controller = new StoreController(_listener);
            foreach (string _id in _builder.productIds)
            {
                _controller.products.all.Add(new Product { definition = new ProductDefinition { id = _id }, availableToPurchase = true });
            }
            _listener.OnInitialized(_controller, _controller);
        }

        private class StoreController : IStoreController, IExtensionProvider
        {
            private readonly IStoreListener listener;

            public StoreController(IStoreListener _listener)
            {
                listener = _listener;
            }

            public ProductCollection products { get; } = new ProductCollection();

            public void InitiatePurchase(Product _product)
            {
                if (answerPaid)
                {
                    Console.WriteLine("[store] " + _product.definition.id + " paid");
                    // The stub ignores the value ProcessPurchase returns, whereas Unity uses it to
                    // decide whether a purchase stays pending.
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = _product });
                }
                else
                {
                    Console.WriteLine("[store] " + _product.definition.id + " declined");
                    listener.OnPurchaseFailed(_product, PurchaseFailureReason.PaymentDeclined);
                }
            }
        }
    }
}
