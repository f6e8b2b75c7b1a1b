// Stand-in for the rewarded-video ad service: it plays no video and reports each one watched
// through.
using System;

public static class RewardedVideoAds
{
	public static void Show (Action<bool> onFinished)
	{
		onFinished (true);
	}
}
