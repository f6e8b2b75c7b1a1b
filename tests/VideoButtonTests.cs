/*
 * Tests WatchVideoForCoinsButton against the stubs: every video counts as watched, and purchases
 * happen only through AppStore.CompletePurchase.
 */
using UnityEngine;
using Xunit;

public class VideoButtonTests : SceneTest
{
	[Fact]
	public void ClickAddsTheStandardReward ()
	{
		Singleton<StatsManager>.Instance.statsProfile.coins = 5;
		Make<WatchVideoForCoinsButton> ().SendMessage ("OnClick");
		// With the default videoReward of 100, this expects 105 coins.
		Assert.Equal (5 + Singleton<ShopManager>.Instance.videoReward, Singleton<StatsManager>.Instance.statsProfile.coins);
	}

	[Fact]
	public void OnlyTheRemoveAdsPurchaseHidesTheButtonAtItsNextEnable ()
	{
		GameObject button = Make<WatchVideoForCoinsButton> ();
		button.SendMessage ("Start");
		AppStore store = UnitySingletonPersistent<InAppPurchaseManager>.Instance.store;

		// "test.coinpack" does not end in ".removeads", so HasRemovedAds stays false and the
		// button must stay shown after re-enabling.
		store.CompletePurchase ("test.coinpack");
		button.SetActive (false);
		button.SetActive (true);
		Assert.True (button.activeSelf);

		store.CompletePurchase ("test.removeads");
		button.SetActive (false);
		button.SetActive (true);
		Assert.False (button.activeSelf);
	}
}
