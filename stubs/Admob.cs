// Stand-in for the AdMob plug-in (the ad service is not rebuilt): each call prints a line and keeps
// the banner state and the count of interstitials shown.
using System;

public static class Admob {
	public static bool bannerShown;
	public static int interstitials;

	public static void hideBanner () {
		Console.WriteLine ("Admob hideBanner");
		bannerShown = false;
	}
	public static void showBanner () {
		Console.WriteLine ("Admob showBanner");
		bannerShown = true;
	}
	public static void showInterBanner () {
		Console.WriteLine ("Admob showInterBanner");
		interstitials++;
	}
}
