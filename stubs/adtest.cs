// Stand-in for adtest, the project's bridge to the ad networks (AdMob interstitials, Unity Ads,
// AdColony), which are not here: it shows no ad, it keeps what was requested and prints what would
// be shown.
using System;

public static class adtest {

	static internal bool admob, unity, adColony;

	public static void AdmobInterstitialRequest () {
		admob = true;
		Console.WriteLine ("ad: AdMob interstitial requested");
	}

	public static void AdmobInterstitialShow () {
		Show ("AdMob interstitial", admob);
	}

	public static void Unityinitialize () {
		unity = true;
		Console.WriteLine ("ad: Unity Ads initialised");
	}

	public static void UnityShow () {
		Show ("Unity ad", unity);
	}

	public static void AdColonyIntitialize () {
		adColony = true;
		Console.WriteLine ("ad: AdColony requested");
	}

	public static void AdColonyShow () {
		Show ("AdColony ad", adColony);
	}

	static void Show (string ad, bool ready) {
		Console.WriteLine (ready ? "ad: " + ad + " shown" : "ad: no " + ad + " ready");
	}
}
