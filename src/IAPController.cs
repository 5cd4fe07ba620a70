/*
 * Handles store purchase results from UM_InAppPurchaseManager. Awake starts the manager and keeps
 * this object alive across scene loads, and OnEnable and OnDisable add and remove handlers on its
 * two static events. A successful purchase sends the price to OneSignal, stores the currency code
 * and passes the product id to addIap, which grants coins, gems or ad removal. A failed purchase
 * logs a Facebook "PurchaseCanceled" event with the product title. The fields hold data from the
 * latest purchase between calls.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

public class IAPController : MonoBehaviour {

    /// <summary>
    /// Starts as "USD" and takes the store's currency code on each successful purchase.
    /// </summary>
    private string currencyCode = "USD";
    /// <summary>
    /// Each failed purchase and each matched product in addIap replaces this with a new dictionary,
    /// so only the latest purchase's key is held.
    /// </summary>
    private Dictionary<string, object> iapParameters = new Dictionary<string, object>();


    void Start () 
    {
    }

   
    void Awake()
    {
        // Init runs in Awake, before OnEnable subscribes the handlers. DontDestroyOnLoad keeps
        // those subscriptions alive when scenes change.
        UM_InAppPurchaseManager.instance.Init();
        DontDestroyOnLoad(gameObject);

    }

    void OnEnable() {
        // The events are static, so every subscription here needs the matching removal in
        // OnDisable. Without it, a destroyed instance stays referenced and the handlers run twice
        // after the object is enabled again.
        UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;
        UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
    }
    void OnDisable() {
        // remove all event handlers                   
        UM_InAppPurchaseManager.OnBillingConnectFinishedAction -= OnBillingConnectFinishedAction;
        UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;

    }

    /// <summary>
    /// Both branches read result.product, so the result must carry a product even when the purchase
    /// fails.
    /// </summary>
    void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {
        if (result.isSuccess) {
            OneSignal.SendPurchase(result.product.ActualPriceValue);
            Debug.Log("Product " + result.product.id + " purchase Success");
            Debug.Log("Product " + result.product.id + " LocalizedPrice PRICE===" + result.product.LocalizedPrice);
            Debug.Log("Product " + result.product.id + " CurrencyCode PRICE===" + result.product.CurrencyCode);
            Debug.Log("Product " + result.product.id + " ActualPrice PRICE===" + result.product.ActualPrice);
            // The currency is stored before the grant. addIap itself only uses the product id.
            currencyCode = result.product.CurrencyCode;
            addIap(result.product.id);
        } else {
            Debug.Log("Product " + result.ResponceCode.ToString() + " purchase Failed");
            // A fresh dictionary keeps keys from an earlier purchase out of this event. The event
            // value is the product's price.
            iapParameters = new Dictionary<string, object>();
            iapParameters["InAppTitle"] = result.product.Title;
            FB.LogAppEvent("PurchaseCanceled", result.product.ActualPriceValue, iapParameters);
        }
    }

    /// <summary>
    /// Each known id grants a fixed amount. For example, "pack1" adds 50000 coins and 500 gems, and
    /// "gems40" adds 40 gems. An unknown id matches no case, so nothing is granted and
    /// iapParameters stays as it was.
    /// </summary>
    void addIap(string identify)
    {
        switch (identify)
        {
                case "gems20":
                // Because of the Exists check, only the first such purchase writes the give_noads
                // key, and later purchases leave the stored value alone. Every case except
                // "startpacker" repeats this step.
                if(!ES2.Exists("give_noads")){
                    ES2.Save(true, "give_noads");
                }
                GamePublic.addGems(20);
                iapParameters = new Dictionary<string, object>();
                iapParameters["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.20gems";
                break;

                case "gems40":
                if(!ES2.Exists("give_noads")){
                    ES2.Save(true, "give_noads");
                }
                GamePublic.addGems(40);
                iapParameters = new Dictionary<string, object>();
                iapParameters["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.40gems";
                break;

                case "gems100":
                if(!ES2.Exists("give_noads")){
                    ES2.Save(true, "give_noads");
                }
                GamePublic.addGems(100);
                iapParameters = new Dictionary<string, object>();
                iapParameters["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.100gems";
                break;

                case "gems250":
                if(!ES2.Exists("give_noads")){
                    ES2.Save(true, "give_noads");
                }
                GamePublic.addGems(250);
                iapParameters = new Dictionary<string, object>();
                iapParameters["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.250gems";
                Debug.Log("buy 250 gems1");
                break;

                case "coins2000":
                if(!ES2.Exists("give_noads")){
                    ES2.Save(true, "give_noads");
                }
                GamePublic.addCoins(2000);
                iapParameters = new Dictionary<string, object>();
                iapParameters["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.2000coins";
                break;

                case "coins4000":
                if(!ES2.Exists("give_noads")){
                    ES2.Save(true, "give_noads");
                }
                GamePublic.addCoins(4000);
                iapParameters = new Dictionary<string, object>();
                iapParameters["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.4000coins";
                break;

                case "coins10000":
                if(!ES2.Exists("give_noads")){
                    ES2.Save(true, "give_noads");
                }
                GamePublic.addCoins(10000);
                iapParameters = new Dictionary<string, object>();
                iapParameters["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.10000coins";
                break;

                case "coins25000":
                if(!ES2.Exists("give_noads")){
                    ES2.Save(true, "give_noads");
                }
                GamePublic.addCoins(25000);
                iapParameters = new Dictionary<string, object>();
                iapParameters["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.25000coins";
                break;

                case "pack1":
                if(!ES2.Exists("give_noads")){
                    ES2.Save(true, "give_noads");
                }
                GamePublic.addCoins(50000);
                GamePublic.addGems(500);
                iapParameters = new Dictionary<string, object>();
                iapParameters["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.pack1";
                break;

                case "pack2":
                if(!ES2.Exists("give_noads")){
                    ES2.Save(true, "give_noads");
                }
                GamePublic.addCoins(150000);
                GamePublic.addGems(1500);
                iapParameters = new Dictionary<string, object>();
                iapParameters["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.pack2";
                // Consumable
                Debug.Log(" consumable IsPurchased = " + UM_InAppPurchaseManager.instance.IsProductPurchased(identify));
                break;

                // This pack grants only when the manager reports it as purchased. It uses
                // GamePublic.saveRemoveAds instead of the give_noads key and does not replace
                // iapParameters.
                case "startpacker":
                if (UM_InAppPurchaseManager.instance.IsProductPurchased("startpacker")==true)
                {
                GamePublic.addCoins(2500);
                GamePublic.addGems(25);
                GamePublic.saveRemoveAds();
                }
                break;
        }
    }



    /// <summary>
    /// The handler only logs. On success it reports whether the non-consumable "startpacker" is
    /// owned, using the same IsProductPurchased check as addIap.
    /// </summary>
    void OnBillingConnectFinishedAction(UM_BillingConnectionResult result) {
		if(result.isSuccess) {
			Debug.Log ("UM Connected");
			// Non-consumable
			Debug.Log(" non consumable IsPurchased = " + UM_InAppPurchaseManager.instance.IsProductPurchased("startpacker"));
		} else {
			Debug.Log ("Failed to connect");
		}
	}

    void Update()
    {
    }
}
