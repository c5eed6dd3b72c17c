// A plain stand-in for the Chartboost ad service, which is not rebuilt: no ads are fetched or shown.
// It holds the one event the scripts listen to, and a call that stands for a player clicking
// the interstitial shown at a location.
using System;

public static class ChartboostManager {
	public static event Action<string> didClickInterstitialEvent;

	public static void ClickInterstitial(string location) {
		if(didClickInterstitialEvent != null)
			didClickInterstitialEvent(location);
	}
}
