using UnityEngine;

/// <summary>
/// Coin shop: a coin pack button asks the store for its purchase id; a completed purchase adds the
/// pack's coins (csv/exchange row with the item's id, info = coins), a failed one shows a popup.
/// </summary>
public class CoinMaket : MonoBehaviour
{
    public static CoinMaket mInstance;

    private CoinItem buyingItem;

    void Awake()
    {
        mInstance = this;
    }

    void Start()
    {
        Unibiller.onBillerReady += onBillerReady;
        Unibiller.onTransactionsRestored += onTransactionsRestored;
        Unibiller.onPurchaseCancelled += onCancelled;
        Unibiller.onPurchaseFailed += onFailed;
        Unibiller.onPurchaseCompleteEvent += onPurchased;
        Unibiller.onPurchaseDeferred += onDeferred;
        Unibiller.Initialise();
    }

    void OnDestroy()
    {
        // The scene's copy is gone, so the store events must not reach it any more.
        Unibiller.onBillerReady -= onBillerReady;
        Unibiller.onTransactionsRestored -= onTransactionsRestored;
        Unibiller.onPurchaseCancelled -= onCancelled;
        Unibiller.onPurchaseFailed -= onFailed;
        Unibiller.onPurchaseCompleteEvent -= onPurchased;
        Unibiller.onPurchaseDeferred -= onDeferred;
    }

    public void OnClickBuyCoin(CoinItem item)
    {
        SoundManager.instance.p_Button_Common();
        buyingItem = item;
        Unibiller.initiatePurchase(item.idPuchase);
    }

    public void onBillerReady(bool success)
    {
        Debug.Log("Biller ready: " + success);
    }

    public void onTransactionsRestored(bool success)
    {
        Debug.Log("Transactions restored: " + success);
    }

    public void onCancelled(string idPurchase)
    {
        PopupAlert.createPopUpOK("Coin Shop", "Purchase cancelled", transform);
    }

    public void onFailed(string idPurchase)
    {
        PopupAlert.createPopUpOK("Coin Shop", "Purchase failed", transform);
    }

    public void onPurchased(string idPurchase)
    {
        int coins = int.Parse(exchangeData.Instance.getexchangeById(buyingItem.id).info);
        HeroManage.COIN += coins;
        PopupAlert.createPopUpOK("Coin Shop", "You have received " + coins + " coins", transform);
    }

    public void onDeferred(string idPurchase)
    {
        Debug.Log("Purchase deferred: " + idPurchase);
    }
}
