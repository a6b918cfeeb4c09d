using UnityEngine;

/// <summary>
/// Shows the IronSource ads and grants the reward a finished video earns.
/// </summary>
public class ISMediationManager : MonoBehaviour {

	public static ISMediationManager instance;

	void Awake()
	{
		instance = this;
		IronSource.Agent.init ();
		IronSource.Agent.loadInterstitial ();
		// The event outlives each scene's manager, so the handler is static and added once.
		IronSourceEvents.onRewardedVideoAdRewardedEvent -= RewardedVideoAdRewardedEvent;
		IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
	}

	public void LoadInterstitialButtonClicked()
	{
		IronSource.Agent.loadInterstitial ();
	}

	public void ShowInterstitial()
	{
		if (IronSource.Agent.isInterstitialReady ())
			IronSource.Agent.showInterstitial ();
		// The next one loads at once, so the win and fail screens find one ready.
		IronSource.Agent.loadInterstitial ();
	}

	public bool isRewardedVideoAvailable()
	{
		return IronSource.Agent.isRewardedVideoAvailable ();
	}

	public void ShowRewardedVideo()
	{
		IronSource.Agent.showRewardedVideo ();
	}

	static void RewardedVideoAdRewardedEvent()
	{
		if (BusSelectionScript.giveCash)
		{
			BusSelectionScript.giveCash = false;
			BusSelectionScript.inst.AddCash ();
		}
		if (BusSelectionScript.unlockStatus)
		{
			BusSelectionScript.unlockStatus = false;
			BusSelectionScript.inst.Unlock_On_Videos (BusSelectionScript.inst.currentCar);
		}
	}
}
