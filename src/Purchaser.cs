/*
 * Sets up Unity IAP with one non-consumable and five consumable products, starts purchases on
 * request, and applies each completed purchase. InitializePurchasing registers the products and
 * passes this object to UnityPurchasing as listener. OnInitialized stores the controller and
 * extensions in static fields shared by every instance, and BuyProductID does nothing until both
 * are set. ProcessPurchase then turns the product id into a PlayerPrefs flag or a coin coroutine
 * on gameMenu.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// ProcessPurchase compares these ids ordinally, so they must match the store entries exactly,
    /// case included.
    /// </summary>
    public static string removeAdsProductId = "lr.removeads";
    public static string coins200ProductId = "lr.coins200";
    public static string coins420ProductId = "lr.coins420";
    public static string coins1200ProductId = "lr.coins1200";
    public static string coins2600ProductId = "lr.coins2600";
    public static string coins7250ProductId = "lr.coins7250";

    /// <summary>
    /// Static, so a controller obtained by one instance is seen by every other instance.
    /// </summary>
    private static IStoreController iStoreController;
    private static IExtensionProvider iExtensionProvider;

    /// <summary>
    /// Target of the coin coroutines; must be assigned before any coin purchase is processed.
    /// </summary>
    public GameMenu gameMenu;

    // Start is called before the first frame update
    void Start()
    {
        // InitializePurchasing also checks the extensions and returns early if both are set.
        if (iStoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        iStoreController = controller;
        iExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Each id is tested separately; since the ids all differ, at most one branch runs.
        if (string.Equals(args.purchasedProduct.definition.id, removeAdsProductId, System.StringComparison.Ordinal))
        {
            // Stored as the string Yes, so readers of the RemoveAds key must compare against that
            // exact value.
            PlayerPrefs.SetString("RemoveAds", "Yes");
        }

        if (string.Equals(args.purchasedProduct.definition.id, coins200ProductId, System.StringComparison.Ordinal))
        {
            // The coroutine runs on this object, so it stops if this object is disabled or
            // destroyed.
            StartCoroutine(gameMenu.SetTotalCoins(200, 200, 10));
        }

        if (string.Equals(args.purchasedProduct.definition.id, coins420ProductId, System.StringComparison.Ordinal))
        {
            StartCoroutine(gameMenu.SetTotalCoins(420, 420, 20));
        }

        if (string.Equals(args.purchasedProduct.definition.id, coins1200ProductId, System.StringComparison.Ordinal))
        {
            StartCoroutine(gameMenu.SetTotalCoins(1200, 1200, 20));
        }

        if (string.Equals(args.purchasedProduct.definition.id, coins2600ProductId, System.StringComparison.Ordinal))
        {
            StartCoroutine(gameMenu.SetTotalCoins(2600, 2600, 50));
        }

        if (string.Equals(args.purchasedProduct.definition.id, coins7250ProductId, System.StringComparison.Ordinal))
        {
            StartCoroutine(gameMenu.SetTotalCoins(7250, 7250, 50));
        }
        
        // Complete tells Unity IAP the purchase is applied, so it is finished and not delivered
        // again; this is returned even when no branch matched.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        
        //add Non-Consumable Product
        builder.AddProduct(removeAdsProductId, ProductType.NonConsumable);
        // Consumable, so each coin pack can be bought again and is applied once per
        // ProcessPurchase call.
        builder.AddProduct(coins200ProductId, ProductType.Consumable);
        builder.AddProduct(coins420ProductId, ProductType.Consumable);
        builder.AddProduct(coins1200ProductId, ProductType.Consumable);
        builder.AddProduct(coins2600ProductId, ProductType.Consumable);
        builder.AddProduct(coins7250ProductId, ProductType.Consumable);

        // Asynchronous: the result arrives later through OnInitialized or OnInitializeFailed, and
        // purchase requests before then are dropped.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return iStoreController != null && iExtensionProvider != null;
    }

    public void BuyConsumable(string _productId)
    {
        // Both request kinds take the same path; the product type comes from the registration in
        // InitializePurchasing.
        BuyProductID(_productId);
    }

    public void BuyNonConsumable(string _productId)
    {
        BuyProductID(_productId);
    }

    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = iStoreController.products.WithID(productId);

            // Ids that were not registered, or products the store reports as unavailable, are
            // ignored without feedback.
            if (product != null && product.availableToPurchase)
            {
                iStoreController.InitiatePurchase(product); 
            }
            
        }
    }
}
