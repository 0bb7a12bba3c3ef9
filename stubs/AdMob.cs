// Stand-in for the AdMob plug-in, an ad service that is not rebuilt here: it shows no ads and
// prints what it would show. An interstitial is loaded as soon as it is requested.
using System;

public enum AdMobBanner { SMART_BANNER }
public enum AdMobLocation { TOP_CENTER }

public static class AdMob {
	static string gecisBirimi;

	public static void init(string publisherId, string publisherId2) { }

	public static void createBanner(string ek, string birim, AdMobBanner boyut, AdMobLocation yer) {
		Console.WriteLine("AdMob: banner " + boyut + " at " + yer + ", unit " + birim);
	}

	public static void requestInterstital(string birim, string ek) { gecisBirimi = birim; }

	public static bool isInterstitalReady() => gecisBirimi != null;

	public static void displayInterstital() {
		Console.WriteLine("AdMob: interstitial shown, unit " + gecisBirimi);
		gecisBirimi = null;
	}
}
