// Stand-in for the ConsoliAds ad SDK (not the real one), written from how the game calls it: no ads
// are shown; every request is logged. A rewarded video is always available and, when shown, plays
// to the end at once and raises onRewardedVideoAdCompletedEvent. The links and the support address
// are placeholders, as the real ones come from the SDK's online settings.
using System;
using UnityEngine;

public class ConsoliAds
{
	public static event Action onRewardedVideoAdCompletedEvent;

	static ConsoliAds instance;

	public static ConsoliAds Instance {
		get {
			if (instance == null)
				instance = new ConsoliAds ();
			return instance;
		}
	}

	public string productName = "Game";
	public bool hideAds;

	public void ShowBanner (int sceneIndex)
	{
		Debug.Log ("ConsoliAds: ShowBanner(" + sceneIndex + ")" + (hideAds ? " (ads hidden)" : ""));
	}

	public void HideBanner ()
	{
		Debug.Log ("ConsoliAds: HideBanner()");
	}

	public void ShowInterstitial (int sceneIndex)
	{
		Debug.Log ("ConsoliAds: ShowInterstitial(" + sceneIndex + ")" + (hideAds ? " (ads hidden)" : ""));
	}

	public void LogScreen (string screenName)
	{
		Debug.Log ("ConsoliAds: LogScreen(" + screenName + ")");
	}

	public bool IsRewardedVideoAvailable (int sceneIndex)
	{
		Debug.Log ("ConsoliAds: IsRewardedVideoAvailable(" + sceneIndex + ") -> true");
		return true;
	}

	public void ShowRewardedVideo (int sceneIndex)
	{
		Debug.Log ("ConsoliAds: ShowRewardedVideo(" + sceneIndex + "): video played to the end");
		if (onRewardedVideoAdCompletedEvent != null)
			onRewardedVideoAdCompletedEvent ();
	}

	public string RateUsURL ()
	{
		Debug.Log ("ConsoliAds: RateUsURL()");
		return "https://example.com/rate-us";
	}

	public string MoreFunURL ()
	{
		Debug.Log ("ConsoliAds: MoreFunURL()");
		return "https://example.com/more-fun";
	}

	public string SupportEmail ()
	{
		Debug.Log ("ConsoliAds: SupportEmail()");
		return "support@example.com";
	}
}
