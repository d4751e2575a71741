// Stand-in for the ads services: Unity Ads (UnityEngine.Advertisements), whose rewarded video is
// ready once initialized and plays to the end at once, and the AdMob plug-in, which keeps the state
// of its banner and interstitial. No ad is fetched or shown.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		public static void Initialize(string gameId, bool testMode) => initialized = true;
		public static bool IsReady(string placementId) => initialized && placementId == "rewardedVideo";
		public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed);
	}
}

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { SMART_BANNER }

	public bool bannerCreated, bannerLoaded, bannerVisible, interstitialLoaded;
	public int interstitialsShown;

	public void CreateBanner(string adUnitId, AdSize adSize, bool isTopPosition, string interstitialId, bool isTestDevice)
	{
		bannerCreated = bannerVisible = true;
		interstitialLoaded = interstitialId != null;
	}

	public void RequestAd() => bannerLoaded = true;
	public void HideBanner() => bannerVisible = false;
	public void RequestInterstitial() => interstitialLoaded = true;

	public void ShowInterstitial()
	{
		if (interstitialLoaded)
			interstitialsShown++;
		interstitialLoaded = false;
	}
}
