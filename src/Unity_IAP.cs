using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Unity_IAP : MonoBehaviour,IStoreListener
{
    public bool ShowLog;
    public Text T_Log;
    public GoogleAnalyticsV4 GAV4;

    // IDs for non-consumable product on different stores
    static string SS_NoAds = "noadsminigolfeldoradogolfcourse";
    static string SS_UnlockAll = "allballsminigolfeldoradogolfcourse";
    static string SS_AllLevels = "alllevelsminigolfeldoradogolfcourse";

    /// <summary>
    /// Static so the store connection outlives scene reloads; later instances see it set and skip
    /// initializing again.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    void Start()
    {
        // With no log Text assigned, logging is forced off so the later T_Log appends never run.
        if (!T_Log)
        {
            ShowLog = false;
        }
        else
        {
            T_Log.text = string.Empty;
        }

        if (!ShowLog)
        {
            if (T_Log)
                T_Log.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            T_Log.transform.parent.gameObject.SetActive(true);
        }

        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // All three are non-consumable, and the grant methods only set flags to 1, so receiving a
        // product again leaves the same state.
        builder.AddProduct(SS_NoAds, ProductType.NonConsumable);
        builder.AddProduct(SS_UnlockAll, ProductType.NonConsumable);
        builder.AddProduct(SS_AllLevels, ProductType.NonConsumable);

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both references are assigned together in OnInitialized, so either being null means setup has
    /// not finished or failed.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Every failure path only logs; nothing is retried, and exceptions are caught so a button
    /// press never throws into the UI.
    /// </summary>
    private void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        try
        {
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing 
                // system's products collection.
                Product product = m_StoreController.products.WithID(productId);
                // If the product exists and is available for purchase:
                if (product != null && product.availableToPurchase)
                {                   
                    if (ShowLog)
                    {                        
                        T_Log.text += "Purchasing : " + product.definition.id + "\n";
                    }

                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                    // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    if (ShowLog)
                    {
                       
                        T_Log.text += "BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase" + "\n";
                    }

                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                if (ShowLog)
                {                    
                    T_Log.text += "BuyProductID FAIL. Not initialized." + "\n";
                }

                // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initiailization.
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }
        catch (Exception e)
        {
            if (ShowLog)
            {                
                T_Log.text += "BuyProductID: FAIL. Exception during purchase." + e + "\n";
            }

            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }
    


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("Unity Purchase Initialized");
        if (ShowLog)
        {            
            T_Log.text += "Unity Purchase Initialized" + "\n";
        }

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        if (ShowLog)
        {           

            T_Log.text += "OnInitializeFailed InitializationFailureReason:" + error + "\n";
        }

        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    


    /// <summary>
    /// Returning Complete tells the store the grant is done; the PlayerPrefs writes below finish
    /// synchronously before this returns.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {


        if (ShowLog)
        {
            T_Log.text += "Purchase Successfull :" + args.purchasedProduct.definition.id + "\n";
        }

        // Separate checks rather than else-if; the ids differ, so at most one branch runs per
        // purchase.
        if (args.purchasedProduct.definition.id == SS_NoAds)
        {   
            Purchase_Successfull_Remove_Ads();
        }
        // Each paid product also removes ads, repeating the same writes its own grant method
        // makes.
        if(args.purchasedProduct.definition.id == SS_UnlockAll)
        {            
            Purchase_Successfull_Remove_Ads();

            Purchase_Successfull_Unlock_All();
        }
        if(args.purchasedProduct.definition.id == SS_AllLevels)
        {            
            Purchase_Successfull_Remove_Ads();

            Purchase_Successfull_All_Levels();
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Logs storeSpecificId, which can differ from the general id passed to BuyProductID.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

        if (ShowLog)
        {            
            T_Log.text += "OnPurchaseFailed: FAIL. Product : " + product.definition.storeSpecificId + " by reason : + " + failureReason + "\n";
        }

    }

    /// <summary>
    /// The analytics event is sent whether or not the purchase could start; the result arrives
    /// later through the listener.
    /// </summary>
    public void BuyNoAds()
    {
        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(SS_NoAds);

        GAV4.LogEvent(new EventHitBuilder().SetEventCategory("Buy").SetEventAction("Ads"));
    }

    public void BuyAllLevels()
    {
        BuyProductID(SS_AllLevels);

        GAV4.LogEvent(new EventHitBuilder().SetEventCategory("Buy").SetEventAction("All Levels"));
    }
    
    public void BuyUnlockAll()
    {
        BuyProductID(SS_UnlockAll);

        GAV4.LogEvent(new EventHitBuilder().SetEventCategory("Buy").SetEventAction("All Balls"));
    }

    





    public void Purchase_Successfull_Remove_Ads()
    {
        if (ShowLog)
        {            
            T_Log.text += "Called : Purchase_Successfull_Remove_Ads() " + "\n"; ;
        }

        print("Purchase Successfull : Remove Ads");

        // Saved immediately so the grant persists even if the app is killed before a normal quit.
        PlayerPrefs.SetInt("Purchase_No_Ads", 1);
        PlayerPrefs.Save();

        Ad.Hide_Banner();

        if (Ad.interstitial != null)
            Ad.interstitial = null;
        if (Ad.bannerView != null)
            Ad.bannerView = null;
    }

    public void Purchase_Successfull_All_Levels()
    {
        print("Purchase Successfull : All Levels");

        if (ShowLog)
        {                        
            T_Log.text += "Called : Purchase_Successfull_All_Levels() " + "\n"; ;
        }

        PlayerPrefs.SetInt("Purchase_No_Ads", 1);
        PlayerPrefs.Save();

        Ad.Hide_Banner();

        if (Ad.interstitial != null)
            Ad.interstitial = null;
        if (Ad.bannerView != null)
            Ad.bannerView = null;

        // Marks levels up to 75 as played; UI_Manager then pays Half_Credits for any level at or
        // below this value and shifts the MG transforms.
        PlayerPrefs.SetInt("Levels_Played", 75);
        PlayerPrefs.Save();

        // Build index 1 is the scene UI_Manager opens as the main menu; there the level buttons
        // are unlocked, elsewhere only the purchase buttons on Cam_UI are disabled.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            Camera.main.GetComponent<Purchase_All_Levels_Buttons>().Disable_All_Levels_Buttons();
            Camera.main.GetComponent<Purchase_All_Levels_Buttons>().Unlock_All_Level_Buttons();
        }
        else
        {
            GameObject.FindWithTag("Cam_UI").GetComponent<Purchase_All_Levels_Buttons>().Disable_All_Levels_Buttons();
        }
    }

    public void Purchase_Successfull_Unlock_All()
    {
        print("Purchase Successfull : Unlock All");

        PlayerPrefs.SetInt("Purchase_No_Ads", 1);
        PlayerPrefs.Save();

        Ad.Hide_Banner();

        if (Ad.interstitial != null)
            Ad.interstitial = null;
        if (Ad.bannerView != null)
            Ad.bannerView = null;

        if (ShowLog)
        {            
            T_Log.text += "Called : Purchase_Successfull_All_Levels() " + "\n"; ;
        }

        PlayerPrefs.SetInt("Purchase_All_Balls", 1);
        PlayerPrefs.Save();

        // Requires the active scene's main camera to carry a Store_Script.
        Camera.main.GetComponent<Store_Script>().Unlock_All_Balls();
    }
}
