using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour, IStoreListener
{
    public const string productId1 = "life_20";
    public const string productId2 = "life_50";
    public const string productId3 = "life_100";
    public const string productId4 = "no_ads";

    public static bool buyBtn1Chk;
    public static bool buyBtn2Chk;
    public static bool buyBtn3Chk;
    public static bool buyBtn4Chk;

    IStoreController storeController;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(productId1, ProductType.Consumable);
        builder.AddProduct(productId2, ProductType.Consumable);
        builder.AddProduct(productId3, ProductType.Consumable);
        builder.AddProduct(productId4, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    void Update()
    {
        if (buyBtn1Chk)
        {
            buyBtn1Chk = false;
            BuyProductID(productId1);
        }
        if (buyBtn2Chk)
        {
            buyBtn2Chk = false;
            BuyProductID(productId2);
        }
        if (buyBtn3Chk)
        {
            buyBtn3Chk = false;
            BuyProductID(productId3);
        }
        if (buyBtn4Chk)
        {
            buyBtn4Chk = false;
            BuyProductID(productId4);
        }
    }

    void BuyProductID(string productId)
    {
        if (storeController != null)
        {
            storeController.InitiatePurchase(productId);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed: " + error);
    }

    //결제 완료
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        string id = args.purchasedProduct.definition.id;

        if (id == productId1)
        {
            GM.data_Life += 20;
        }
        else if (id == productId2)
        {
            GM.data_Life += 50;
        }
        else if (id == productId3)
        {
            GM.data_Life += 100;
        }
        else if (id == productId4)
        {
            GM.noAdsChk = true;
            GoogleAds.noAdsChk = true;
        }
        EftSoundMgr.buySound = true;
        GamePlayMgr.statResetChk = true;
        DataManager.saveData = true;

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);
    }
}
