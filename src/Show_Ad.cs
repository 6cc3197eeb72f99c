/*
 * Awake covers the screen and shows an interstitial ad. Half a second later it restores timeScale
 * and uncovers the screen.
 */
using UnityEngine;

public class Show_Ad : MonoBehaviour {

	public GameObject black_panel;

	void Awake () {
		black_panel.SetActive (true);

		Ad.ShowInterstitial ();

		Invoke ("Disable_Now", 0.5f);
	}

	void Disable_Now()
	{
		Time.timeScale = 1;
		black_panel.SetActive (false);
	}
}
