// Stand-in for the IronSource ad SDK: an ad service, not rebuilt. It prints what it shows; an interstitial
// shows only once loaded; a rewarded video is always available and, once shown, raises the rewarded event.
using System;

public class IronSource
{
	public static readonly IronSource Agent = new IronSource();
	bool interstitialLoaded;

	public void init() => Console.WriteLine("IronSource: init");
	public void loadInterstitial() => interstitialLoaded = true;
	public bool isInterstitialReady() => interstitialLoaded;

	public void showInterstitial()
	{
		if (!interstitialLoaded) return;
		interstitialLoaded = false;
		Console.WriteLine("IronSource: interstitial shown");
	}

	public bool isRewardedVideoAvailable() => true;

	public void showRewardedVideo()
	{
		Console.WriteLine("IronSource: rewarded video shown");
		IronSourceEvents.RewardedVideoWatched();
	}
}

public static class IronSourceEvents
{
	public static event Action onRewardedVideoAdRewardedEvent;

	internal static void RewardedVideoWatched() => onRewardedVideoAdRewardedEvent?.Invoke();
}
