// Stand-in for the app store's billing service. It sells nothing by itself: a product is bought
// only when a caller (a test) completes its purchase, which it then reports.
using System;
using System.Collections.Generic;

public class AppStore
{
	public readonly List<string> purchasedProducts = new List<string> ();
	public event Action<string> OnPurchaseComplete;

	public void CompletePurchase (string productId)
	{
		purchasedProducts.Add (productId);
		if (OnPurchaseComplete != null)
			OnPurchaseComplete (productId);
	}
}
