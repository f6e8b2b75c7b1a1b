using System;
using System.Linq;

/// <summary>
/// Passes on the purchases that the app store reports done.
/// </summary>
public class InAppPurchaseManager : UnitySingletonPersistent<InAppPurchaseManager>
{
	public event Action<string> OnPurchaseSuccess;
	public readonly AppStore store = new AppStore ();

	protected override void Awake ()
	{
		base.Awake ();
		store.OnPurchaseComplete += productId => {
			if (OnPurchaseSuccess != null)
				OnPurchaseSuccess (productId);
		};
	}

	public bool HasRemovedAds ()
	{
		return store.purchasedProducts.Any (productId => productId.EndsWith (".removeads"));
	}
}
