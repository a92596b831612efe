// Stand-in for the Unibill billing service: no store is reached and nothing is charged. Every
// purchase fails as unpaid, unless a test itself sets testPaymentAccepted (nothing in src/ or
// player/ does).
using System;
using UnityEngine;

public static class Unibiller
{
	public static event Action<bool> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<string> onPurchaseCancelled;
	public static event Action<string> onPurchaseFailed;
	public static event Action<string> onPurchaseCompleteEvent;
	public static event Action<string> onPurchaseDeferred;

	/// <summary>
	/// For tests only: the store takes the payment.
	/// </summary>
	public static bool testPaymentAccepted;

	public static void Initialise()
	{
		if (onBillerReady != null)
			onBillerReady(true);
	}

	public static void initiatePurchase(string purchaseId)
	{
		Debug.Log("Unibiller: purchase " + purchaseId);
		if (testPaymentAccepted)
		{
			if (onPurchaseCompleteEvent != null)
				onPurchaseCompleteEvent(purchaseId);
		}
		else if (onPurchaseFailed != null)
		{
			onPurchaseFailed(purchaseId);
		}
	}
}
