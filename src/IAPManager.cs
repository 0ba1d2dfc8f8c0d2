/*
 * Handles in-app purchases through Unity IAP. Start registers three consumable coin packs and one
 * non-consumable ad removal, unless a controller is already held. OnInitialized stores the
 * controller and the extension provider in static fields, which marks the store ready for
 * purchases and price lookups. The buy methods go through BuyProductID, and the store answers in
 * ProcessPurchase, which adds coins to the saved balance or turns ads off.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour, IStoreListener
{

    public static string PRODUCT_REMOVE_ADS = "removeads";
    public static string PRODUCT_2000_COINS = "2000coins";
    public static string PRODUCT_5000_COINS = "5000coins";
    public static string PRODUCT_12000_COINS = "12000coins";

    /// <summary>
    /// Static, so an initialized store outlives this component across scene loads; while these are
    /// null, the store counts as not initialized.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// Set on every Awake, so the most recent instance is the one reachable here.
    /// </summary>
    public static IAPManager Instance { get; set; }

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        // Initialization is asynchronous; the result arrives in OnInitialized or
        // OnInitializeFailed.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(PRODUCT_2000_COINS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_5000_COINS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_12000_COINS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_REMOVE_ADS, ProductType.NonConsumable);

        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    // 2K coins
    public void Buy2000Coins()
    {
        BuyProductID(PRODUCT_2000_COINS);
    }

    // 5K coins
    public void Buy5000Coins()
    {
        BuyProductID(PRODUCT_5000_COINS);
    }

    // 12K coins
    public void Buy12000Coins()
    {
        BuyProductID(PRODUCT_12000_COINS);
    }

    // No Ads 
    public void BuyRemoveADS()
    {
        BuyProductID(PRODUCT_REMOVE_ADS);
    }

    /// <summary>
    /// Maps a shop slot to its localized price: 0 is ad removal, and 1 to 3 are the coin packs from
    /// smallest to largest. Before the store is ready, or for any other slot, it returns "$".
    /// </summary>
    public string getPriceString(int position)
    {
        string mPrice = "$";
        if (IsInitialized())
        {
            if (position == 0)
                mPrice = m_StoreController.products.WithID(PRODUCT_REMOVE_ADS).metadata.localizedPrice.ToString();
            else if (position == 1)
                mPrice = m_StoreController.products.WithID(PRODUCT_2000_COINS).metadata.localizedPrice.ToString();
            else if (position == 2)
                mPrice = m_StoreController.products.WithID(PRODUCT_5000_COINS).metadata.localizedPrice.ToString();
            else if (position == 3)
                mPrice = m_StoreController.products.WithID(PRODUCT_12000_COINS).metadata.localizedPrice.ToString();
            else
                mPrice = "$";

        }
        return mPrice;
    }

    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            // A product the store doesn't know, or one that can't be bought, is only logged.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    /// <summary>
    /// The store calls this once setup succeeds; from then on IsInitialized returns true.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Reads the saved balance, adds the pack size and writes it back. Example: 150 stored plus the
    /// 5000 pack gives 5150. Each known product also sets ShopManager.mShowButton.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        int mInApp = PlayerPrefs.GetInt("coins");
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_2000_COINS, StringComparison.Ordinal))
        {
            mInApp = mInApp + 2000;
            ShopManager.mShowButton = true;
            PlayerPrefs.SetInt("coins", mInApp);
            Debug.Log("BUY 2000 Coins");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5000_COINS, StringComparison.Ordinal))
        {
            mInApp = mInApp + 5000;
            ShopManager.mShowButton = true;
            PlayerPrefs.SetInt("coins", mInApp);
            Debug.Log("BUY 5000 Coins");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_12000_COINS, StringComparison.Ordinal))
        {
            mInApp = mInApp + 12000;
            ShopManager.mShowButton = true;
            PlayerPrefs.SetInt("coins", mInApp);
            Debug.Log("BUY 12000 Coins");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_REMOVE_ADS, StringComparison.Ordinal))
        {
            Debug.Log("BUY Remove ADS");
            // Hides the banner now; the stored s0 flag keeps GoogleP from creating it on later
            // starts.
            GoogleP.Instance.hideBannerAd();
            PlayerPrefs.SetInt("s0", 1);
            ShopManager.mShowButton = true;
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete tells the store the purchase is fully handled, unrecognized ones included, so
        // it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
