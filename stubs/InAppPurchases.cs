// Stand-in for the billing service (outside code): every purchase answers unpaid, nothing is
// granted and there is nothing to restore.
using UnityEngine;

public class InAppPurchases
{
	private static readonly InAppPurchases instance = new InAppPurchases();

	public static InAppPurchases Instance { get { return instance; } }

	public void PurchaseThousandCoins()
	{
		Debug.Log("Billing: 1000 coins not paid, nothing granted");
	}

	public void purchaseRemoveAds()
	{
		Debug.Log("Billing: remove ads not paid, nothing granted");
	}

	// The plug-in's buy button: asks for the product, which is never paid here, so it answers only
	// through the canceled callback, with the product id.
	public void PurchaseProduct(string sku, System.Action<string> purchaseCanceled)
	{
		Debug.Log("Billing: " + sku + " not paid, nothing granted");
		purchaseCanceled(sku);
	}

	public void RestorePurchases()
	{
		Debug.Log("Billing: nothing to restore");
	}
}
