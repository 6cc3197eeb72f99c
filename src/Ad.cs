using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The banner and the interstitial. None is shown once no-ads has been bought.
/// </summary>
public static class Ad {

	public static BannerView bannerView;
	public static InterstitialAd interstitial;

	static bool No_Ads ()
	{
		return PlayerPrefs.GetInt ("Purchase_No_Ads", 0) == 1;
	}

	public static void RequestBanner ()
	{
		if (No_Ads ()) {
			return;
		}
		bannerView = new BannerView ();
		bannerView.Show ();
	}

	public static void Show_Banner ()
	{
		// Without a banner yet, RequestBanner makes one unless no-ads was bought; an existing
		// banner is shown only while no-ads is not.
		if (bannerView == null) {
			RequestBanner ();
		}else if (!No_Ads ()) {
			bannerView.Show ();
		}
	}

	public static void Hide_Banner ()
	{
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}

	public static void ShowInterstitial ()
	{
		if (No_Ads ()) {
			return;
		}
		if (interstitial == null) {
			interstitial = new InterstitialAd ();
		}
		interstitial.Show ();
	}
}
