// Stand-ins for the ad networks (AdMob, Heyzap, Tappx, Unity Ads), which can't be had here: they show
// no ad and only print that an interstitial is shown or requested.
using UnityEngine;

// The AdMob script on the object named "Admob".
public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public void ShowInterstitial() {
		Host.Print("AdMob interstitial shown");
	}

	public void RequestInterstitial() {
		Host.Print("AdMob interstitial requested");
	}
}

public class TappxManagerUnity {
	public static TappxManagerUnity instance = new TappxManagerUnity();

	public void interstitialShow() {
		Host.Print("Tappx interstitial shown");
	}
}

public class UnityAdController : MonoBehaviour {
	// How many times the pause menu has shown an ad; Pause alternates the networks by it.
	public static int counter;
}

namespace Heyzap {
	public static class HZInterstitialAd {
		public static void Show() {
			Host.Print("Heyzap interstitial shown");
		}
	}
}
