// Stands in for the Unity Ads helper (rewarded video): an ad finishes unless closed early (skipped); it fails before Initialize or when the service has none.
using System;
using UnityEngine;

public static class UnityAdsHelper
{
	public static event Action onFinished;
	public static event Action onFailed;
	public static event Action onSkipped;

	// Host switch: the next shown ad is closed early by the player (skipped).
	public static bool closeNext;
	// Host switch: the service has no ad for the next request, so it fails.
	public static bool failNext;

	static bool initialized;

	static UnityAdsHelper()
	{
		Host.Resetting += () => {
			onFinished = null;
			onFailed = null;
			onSkipped = null;
			closeNext = false;
			failNext = false;
			initialized = false;
		};
	}

	public static void Initialize()
	{
		initialized = true;
		Debug.Log("Ads: initialised");
	}

	// The outcome is raised at once, before this returns.
	public static void ShowRewardedAd()
	{
		Action outcome;
		if (!initialized || failNext) {
			Debug.Log("Ads: rewarded video failed (" + (failNext ? "none to show" : "not initialised") + ")");
			failNext = false;
			outcome = onFailed;
		} else if (closeNext) {
			closeNext = false;
			Debug.Log("Ads: rewarded video skipped");
			outcome = onSkipped;
		} else {
			Debug.Log("Ads: rewarded video finished");
			outcome = onFinished;
		}
		if (outcome != null) {
			outcome();
		}
	}
}
