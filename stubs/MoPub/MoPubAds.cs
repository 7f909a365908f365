// Stand-in for the MoPub ads plug-in (an ad service, not rebuilt here): it shows no ad, and keeps
// whether the banner is hidden and the last interstitial asked for.
public static class MoPubAds
{
	public static string _interstitialOnGpEndId = "interstitial-game-over";
	public static string _interstitialOnSelectionId = "interstitial-level-selection";

	public static bool bannerHidden;
	public static string lastInterstitial;

	public static void hideBanner (bool hide)
	{
		bannerHidden = hide;
	}

	public static void requestInterstitalAd (string adUnitId)
	{
		lastInterstitial = adUnitId;
	}
}
