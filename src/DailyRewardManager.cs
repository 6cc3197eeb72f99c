/*
 * Grants credits once per calendar day. Start reads today's date and, from PlayerPrefs, the last
 * reward date and the number of rewards collected. Until the one-time update popup is
 * acknowledged, the date check waits. When a reward is due, the popup marks the day buttons, adds
 * the day's credits at once and saves the date. Collecting raises the count. If a finished
 * rewarded video set isDoubled, the same credits are added again and a confirmation shows.
 * Otherwise, or when nothing is due, a banner is shown or requested unless no-ads was bought.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using System.Collections.Generic;

public class DailyRewardManager : MonoBehaviour {

    public int TodayDay;
    public int TodayMonth;
    public int TodayYear;

    public int RewardDay;
    public int RewardMonth;
    public int RewardYear;

    public int CollectedRewards;

	public GameObject DailyRewardPoup;


	public List<DailyRewardButton> RewardButtons;

	//Will be used to add Rewards on Collect
	public int RewardToGive;

	public Color ColCollected;
	public Color ColCurrent;
	public Color ColNext;
	public Color ColBlank;

	public Color ColWhite;

	public Sprite S_Border;

	//Double Rewards
	public bool isDoubled;
	public GameObject PoupupRewardDoubled;


	public GoogleAnalyticsV4 googleAnalytics;



    // Use this for initialization
    void Start () {

		DailyRewardPoup.SetActive (false);
		PoupupRewardDoubled.SetActive (false);

		 

        // DateTime.Today is the device's local date.
        TodayDay = DateTime.Today.Day;
        TodayMonth = DateTime.Today.Month;
        TodayYear = DateTime.Today.Year;

        RewardDay = PlayerPrefs.GetInt("RewardDay", 1);
        RewardMonth = PlayerPrefs.GetInt("RewardMonth", 1);
        // The stored defaults lie before any current date, so a first launch always finds a reward
        // due.
        RewardYear = PlayerPrefs.GetInt("RewardYear", 2017);

        CollectedRewards = PlayerPrefs.GetInt("CollectedRewards", 0);


		if (PlayerPrefs.GetInt ("IsUpdateShown_1", 0) == 0) {
			// UpdatePopup is the field declared below OnUpdaetPopup_OK.
			UpdatePopup.SetActive (true);
		}else{
			UpdatePopup.SetActive (false);

			CompareDates ();
		}
    }

	public GameObject UpdatePopup;

	public void OnUpdaetPopup_OK()
	{
		UpdatePopup.SetActive (false);

		// The saved flag keeps the update popup from showing on later launches.
		PlayerPrefs.SetInt ("IsUpdateShown_1", 1);
		PlayerPrefs.Save ();
		CompareDates (); 
	}


	/// <summary>
	/// The year, then the month, then the day is compared with the last reward; any later value
	/// opens the popup.
	/// </summary>
	void CompareDates()
	{
		// Example: last reward on day 10 of month 3 and today day 11 of month 3, same year. The
		// year and month checks fail, 11 > 10 opens the popup, and the same day again takes the
		// banner branch.
		if (TodayYear > RewardYear) {

			ShowDailyRewardPopup ();

		} else if (TodayMonth > RewardMonth) {

			ShowDailyRewardPopup ();

		} else if (TodayDay > RewardDay) {

			ShowDailyRewardPopup ();

		}else{

			BannerAfterDoubleReward ();
		}
    }


	void ShowDailyRewardPopup()
	{
		// The date is saved with the grant below, so a launch later the same day grants nothing.
		PlayerPrefs.SetInt ("RewardDay", TodayDay);
		PlayerPrefs.SetInt ("RewardMonth", TodayMonth);
		PlayerPrefs.SetInt ("RewardYear", TodayYear);

		// For counts 0 to 4, the button whose DayValue is count + 1 is today's. With a count of 2,
		// days 1 and 2 show collected, day 3 is granted and days 4 and 5 show upcoming. From 5 on,
		// the first five buttons are used with the fifth as today's, so RewardButtons needs at
		// least five entries.
		if (CollectedRewards <= 4) {

			for (int i = 0; i < RewardButtons.Count; i++) {

				if (RewardButtons [i].DayValue <= CollectedRewards) {

					RewardButtons [i].CollectedReward ();

				} else if (RewardButtons [i].DayValue == CollectedRewards + 1) { 
					
					RewardButtons [i].CurrentReward ();

					RewardToGive = RewardButtons [i].RewardValue;

					// Credits are added when the popup opens, not when Collect is pressed.
					PlayerPrefs.SetInt("Credits", PlayerPrefs.GetInt("Credits",0) + RewardToGive);
					PlayerPrefs.Save ();

				} else if (RewardButtons [i].DayValue > CollectedRewards + 1) {

					RewardButtons [i].NextReward ();
				}
			}

		}else{
			
			RewardButtons [0].CollectedReward ();
			RewardButtons [1].CollectedReward ();
			RewardButtons [2].CollectedReward ();
			RewardButtons [3].CollectedReward ();

			RewardButtons [4].CurrentReward ();

			RewardToGive = RewardButtons [4].RewardValue;

			PlayerPrefs.SetInt("Credits", PlayerPrefs.GetInt("Credits",0) + RewardToGive);
			PlayerPrefs.Save ();

		}
		DailyRewardPoup.SetActive (true);
    }

    //Set As OnClick() Event For Collect Button
	public void CollectDailyReward()
	{
		// The count and date are saved again here, with the credits saved in the branch below.
		CollectedRewards += 1;
		PlayerPrefs.SetInt ("CollectedRewards", CollectedRewards);

		PlayerPrefs.SetInt ("RewardDay", TodayDay);
		PlayerPrefs.SetInt ("RewardMonth", TodayMonth);
		PlayerPrefs.SetInt ("RewardYear", TodayYear);

		DailyRewardPoup.SetActive (false);


		// RewardToGive still holds the amount granted when the popup opened, so adding it again
		// makes the total twice that.
		if (isDoubled) {
			//Reward is already set for CollectDailyReward();
			PlayerPrefs.SetInt("Credits", PlayerPrefs.GetInt("Credits",0) + RewardToGive);
			PlayerPrefs.Save ();


			PoupupRewardDoubled.SetActive (true);

		}else{
			
			BannerAfterDoubleReward ();
		}

	}

	//Set as OnClickEvent
	public void Show_Ad_For_Double_Rewards()
	{
		if (Advertisement.IsReady ("rewardedVideo")) {

			ShowOptions options = new ShowOptions {
				resultCallback = Give_Double_Rewards
			};
			Advertisement.Show("rewardedVideo",options);
		}
	}

	void Give_Double_Rewards(ShowResult result){

		// Only a finished video doubles the reward. A skip or a failure leaves the popup open and
		// the credits unchanged.
		switch (result) {
		case ShowResult.Finished:

			OnRewardDoubled ();

			break;
		case ShowResult.Skipped:
			
			break;
		case ShowResult.Failed:
			
			break;
		}
	}

	public void OnRewardDoubled()
	{
		isDoubled = true;
		CollectDailyReward ();
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Daily Reward").SetEventAction("Reward Doubled"));
	}

	/// <summary>
	/// Static, so the flag lasts across scene loads in one run: the first call requests a banner
	/// and later calls show it.
	/// </summary>
	public static bool isRequested = false;

	public void BannerAfterDoubleReward()
	{
		// Any nonzero Purchase_No_Ads value suppresses banners.
		if (PlayerPrefs.GetInt ("Purchase_No_Ads", 0) == 0) {

			if (isRequested) {

				Ad.Show_Banner ();

			}else{
				
				Ad.RequestBanner ();
				isRequested = true;
			}

		}
	}
}
