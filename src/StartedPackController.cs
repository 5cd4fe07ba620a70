/*
 * Shows the starter pack price and removes itself once remove-ads is saved. Buying grants 2500
 * coins, 25 gems and remove-ads if the pack is already owned, otherwise it starts a store
 * purchase.
 */
using UnityEngine;

public class StartedPackController : MonoBehaviour
{

    public UILabel price;

    void Start()
    {
        UM_InAppProduct product = SA_Singleton<UM_InAppPurchaseManager>.Instance.GetProductById("startpacker");
        if (price != null)
        {
            // Drops the first character of the localized price and prefixes the currency code, so
            // "$4.99" with code USD reads "USD 4.99".
            price.text = product.CurrencyCode + " " + product.LocalizedPrice.Substring(1, product.LocalizedPrice.Length - 1);
        }
    }

    void Update()
    {
        if (GamePublic.isSaveRemoveAds())
        {
            Destroy(this.gameObject);
        }
    }

    public void ClosedStarted()
    {
        GamePublic.soundClick();
        GamePublic.showDontMissOutPopUp();
        Destroy(this.gameObject);
    }

    public void BuyStarted()
    {
        GamePublic.soundClick();
        string clickBuy = UIButton.current.name;
        if (SA_Singleton<UM_InAppPurchaseManager>.instance.IsProductPurchased("startpacker"))
        {
            GamePublic.addCoins(2500);
            GamePublic.addGems(25);
            GamePublic.saveRemoveAds();
        }
        else{
            // The product id passed here is the clicked button's name, not the fixed id checked
            // above.
            SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(clickBuy);
        }
    }
}
