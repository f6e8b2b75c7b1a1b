/*
 * Hides itself once ads have been removed, checked on enable and on each purchase event. On click,
 * it starts the shop's watch-video-for-coins prompt as a user-initiated request.
 */
using UnityEngine;

public class WatchVideoForCoinsButton : MonoBehaviour 
{
	void Start ()
	{
		UnitySingletonPersistent<InAppPurchaseManager>.Instance.OnPurchaseSuccess += OnPurchaseSuccess;
	}

	void OnDestroy ()
	{
		// Unsubscribing stops the persistent manager from calling back into a destroyed button.
		UnitySingletonPersistent<InAppPurchaseManager>.Instance.OnPurchaseSuccess -= OnPurchaseSuccess;
	}

	void OnPurchaseSuccess (string productId)
	{
		// Any other product id leaves the button visible.
		if (productId.Equals ("com.zalmevel.altosadventure.removeads"))
			gameObject.SetActive (false);
	}

	void OnEnable ()
	{
		Debug.Log ("[WatchVideoForCoinsButton] Enable");
		if (HasRemovedAds ())
			gameObject.SetActive (false);
	}

	bool HasRemovedAds ()
	{
		return UnitySingletonPersistent<InAppPurchaseManager>.Instance.HasRemovedAds ();
	}

	void OnClick ()
	{
		// Runs the coroutine on ShopManager, so it keeps going even if this button is deactivated.
		Singleton<ShopManager>.Instance.StartCoroutine (Singleton<ShopManager>.Instance.WatchVideoForCoinsPrompt (ShopManager.PromptContext.UserInitiated, -1, null));
	}
}
