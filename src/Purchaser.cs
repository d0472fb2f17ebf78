/*
 * Registers AdsManager.productIds with the store at Start, entries 6 and up as non-consumable, and
 * keeps the controller that the store hands back. Until that happens, buying only shows a failure
 * toast. A purchase is matched back to the same array by id, so the array's order decides what
 * each product grants: coins for entries with coins, NoAds at 6 and every car at 7.
 */
using UnityEngine;
using UnityEngine.Purchasing;

// Buys AdsManager's products; saves each price string under its product id.
public class Purchaser : MonoBehaviour, IStoreListener
{
    private static Purchaser _instance;
    public static Purchaser Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Purchaser>();
            }
            return _instance;
        }
    }

    IStoreController controller;

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        InitializePurchasing();
    }

    public void InitializePurchasing()
    {
        // Once initialized, later calls do nothing. While controller is still null, after a
        // failure or before the store replies, a call starts initialization again.
        if (controller != null)
            return;
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        var products = AdsManager.Instance.productIds;
        for (int i = 0; i < products.Length; i++)
            builder.AddProduct(products[i].id, i >= 6 ? ProductType.NonConsumable : ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        foreach (Product p in controller.products.all)
            PlayerPrefs.SetString(p.definition.id, p.metadata.localizedPriceString);
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Purchasing initialization failed: " + error);
    }

    public void BuyProductID(int index)
    {
        if (controller == null)
        {
            AdsManager.Instance.ShowToast("Purchase Failed");
            return;
        }
        // index must lie within productIds, and WithID looks up the store's product with that
        // entry's id.
        controller.InitiatePurchase(controller.products.WithID(AdsManager.Instance.productIds[index].id));
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        var products = AdsManager.Instance.productIds;
        // An id missing from the list gives -1 and grants nothing, yet the purchase is still
        // completed.
        int index = System.Array.FindIndex(products, p => p.id == e.purchasedProduct.definition.id);
        if (index >= 0 && products[index].coins > 0)
            AdsManager.Instance.AddCoins(products[index].coins, true);
        if (index == 6)
            PlayerPrefs.SetInt("NoAds", 1);
        if (index == 7)
            StaticVariables.UnlockAllCars();
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        AdsManager.Instance.ShowToast("Purchase Failed");
    }
}
