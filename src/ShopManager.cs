using System;
using System.Collections;
using UnityEngine;

public class ShopManager : MonoBehaviour
{
	public enum PromptContext
	{
		UserInitiated
	}

	public int videoReward = 100;

	/// <summary>
	/// Shows a rewarded video and, when it was watched through, adds the coins; a negative amount
	/// means videoReward. onComplete, where given, is called at the end.
	/// </summary>
	public IEnumerator WatchVideoForCoinsPrompt (PromptContext context, int coins, Action onComplete)
	{
		bool finished = false, watched = false;
		RewardedVideoAds.Show (result => {
			watched = result;
			finished = true;
		});
		while (!finished)
			yield return null;

		if (watched)
			Singleton<StatsManager>.Instance.statsProfile.coins += coins < 0 ? videoReward : coins;
		if (onComplete != null)
			onComplete ();
	}
}
