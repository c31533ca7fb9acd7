// Stand-in for the ad network: no ad is shown. An interstitial is only logged; a rewarded video
// "plays" at once and reports that it was watched to the end.
using System;
using UnityEngine;

public static class MobileAds {
	public static void NeedInterstitial() {
		Debug.Log("MobileAds: an interstitial would show here");
	}

	public static void ShowRewardedVideo(Action<bool> done) {
		Debug.Log("MobileAds: rewarded video watched to the end");
		done(true);
	}
}
