// Stand-in for the banner and interstitial ads that the game's Ad class holds
// (GoogleMobileAds.Api): showing and hiding only record and print what would be on screen.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class BannerView {

		public bool Visible;

		public void Show ()
		{
			Visible = true;
			Debug.Log ("[Ads] banner shown");
		}

		public void Hide ()
		{
			Visible = false;
			Debug.Log ("[Ads] banner hidden");
		}
	}

	public class InterstitialAd {

		public int Times_Shown;

		public void Show ()
		{
			Times_Shown++;
			Debug.Log ("[Ads] interstitial shown");
		}
	}
}
