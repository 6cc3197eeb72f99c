/*
 * Walks the splash, menu and store through World and Engine and checks the UI, prefs, banner and
 * analytics hits each job leaves. Every test starts from World.Launch, which resets the engine and
 * the game's static flags. Later World.Load calls keep the prefs, so a reload shows what survives
 * the same day.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jobs of the splash, the main menu and the store (J1 to J8).
/// </summary>
public class Menu_Jobs_Tests {

	/// <summary>
	/// At 1.5 s the fade is nearly opaque. By 4.5 s it is nearly clear while scene 0 is still
	/// active, and by 6.5 s scene 1 has loaded.
	/// </summary>
	[Fact]
	public void J1_Splash_Fades_In_And_Out_Then_Loads_The_Menu ()
	{
		World.Launch ();
		Image Fade = GameObject.Find ("Fade").GetComponent<Image> ();
		Engine.Run_Seconds (1.5f);
		Assert.True (Fade.color.a > 0.9f);
		Engine.Run_Seconds (3f);
		Assert.True (Fade.color.a < 0.2f);
		Assert.Equal (0, World.Scene);
		Engine.Run_Seconds (2f);
		Assert.Equal (1, World.Scene);
		Assert.NotNull (World.Find<Main_Menu_UI> ());
		Assert.NotNull (World.Find<Loading_Manager> ());
	}

	[Fact]
	public void J2_Daily_Reward_After_The_Update_Notice_Then_Only_The_Banner_The_Same_Day ()
	{
		World.Launch ();
		// Two collected rewards put today's reward on index 2. With IsUpdateShown_1 unset, the
		// update notice shows first and holds back the reward popup.
		PlayerPrefs.SetInt ("CollectedRewards", 2);
		World.Load (1);
		DailyRewardManager DRM = World.Find<DailyRewardManager> ();
		Assert.True (DRM.UpdatePopup.activeSelf);
		Assert.False (DRM.DailyRewardPoup.activeSelf);

		// Dismissing the notice opens the popup and grants the third day's 150 credits.
		DRM.OnUpdaetPopup_OK ();
		Assert.True (DRM.DailyRewardPoup.activeSelf);
		Assert.Equal (150, PlayerPrefs.GetInt ("Credits"));
		DailyRewardButton Today = DRM.RewardButtons [2];
		Assert.Same (DRM.S_Border, Today.GetComponent<Image> ().sprite);
		// The neighbours are dimmed to 0.4, while today's alpha changes between the two samples
		// below.
		Assert.Equal (0.4f, DRM.RewardButtons [1].GetComponent<CanvasGroup> ().alpha);
		Assert.Equal (0.4f, DRM.RewardButtons [3].GetComponent<CanvasGroup> ().alpha);
		Engine.Run_Seconds (0.2f);
		float Alpha = Today.GetComponent<CanvasGroup> ().alpha;
		Engine.Run_Seconds (0.2f);
		Assert.NotEqual (Alpha, Today.GetComponent<CanvasGroup> ().alpha);

		DRM.CollectDailyReward ();
		Assert.Equal (3, PlayerPrefs.GetInt ("CollectedRewards"));
		Assert.Equal (DateTime.Today.Day, PlayerPrefs.GetInt ("RewardDay"));
		Assert.True (Ad.bannerView.Visible);

		// Reloading on the same day opens no popup and adds no credits.
		World.Load (1);
		Assert.False (World.Find<DailyRewardManager> ().DailyRewardPoup.activeSelf);
		Assert.Equal (150, PlayerPrefs.GetInt ("Credits"));
		Assert.True (Ad.bannerView.Visible);
	}

	[Fact]
	public void J3_A_Finished_Video_Doubles_The_Reward_And_A_Skipped_One_Gives_Nothing ()
	{
		// IsUpdateShown_1 skips the notice, so the popup opens at once with the base 50 credits. A
		// finished video adds 50 more and a skipped one adds nothing.
		foreach (ShowResult Result in new[] { ShowResult.Finished, ShowResult.Skipped }) {
			World.Launch ();
			PlayerPrefs.SetInt ("IsUpdateShown_1", 1);
			Advertisement.Result = Result;
			World.Load (1);
			DailyRewardManager DRM = World.Find<DailyRewardManager> ();
			DRM.Show_Ad_For_Double_Rewards ();
			bool Doubled = Result == ShowResult.Finished;
			Assert.Equal (Doubled ? 100 : 50, PlayerPrefs.GetInt ("Credits"));
			Assert.Equal (Doubled, DRM.PoupupRewardDoubled.activeSelf);
			Assert.Equal (Doubled, GoogleAnalyticsV4.Hits.Contains ("Daily Reward / Reward Doubled"));

			// Closed without collecting, the same day grants nothing more.
			World.Load (1);
			Assert.Equal (Doubled ? 100 : 50, PlayerPrefs.GetInt ("Credits"));
		}
	}

	[Fact]
	public void J4_Locks_Follow_The_Levels_Played_And_Buying_All_Levels_Leaves_None ()
	{
		World.Launch ();
		// Five levels played leave lock 5 open and lock 6 shut. Approving the all-levels product
		// clears every lock and the purchase offer.
		PlayerPrefs.SetInt ("Levels_Played", 5);
		World.Load (1);
		Main_Menu_UI Menu = World.Find<Main_Menu_UI> ();
		Assert.False (Menu.Locks [5].activeSelf);
		Assert.True (Menu.Locks [6].activeSelf);
		Assert.True (Menu.GetComponent<Purchase_All_Levels_Buttons> ().All_Levels [0].activeSelf);

		Assert.Equal (PurchaseProcessingResult.Complete, UnityPurchasing.Approve_Purchase (World.Product ("SS_AllLevels")));
		Assert.All (Menu.Locks, Lock => Assert.False (Lock.activeSelf));
		Assert.False (Menu.GetComponent<Purchase_All_Levels_Buttons> ().All_Levels [0].activeSelf);

		World.Load (1);
		Assert.False (World.Find<Purchase_All_Levels_Buttons> ().All_Levels [1].activeSelf);
	}

	[Fact]
	public void J5_A_Level_Button_Or_Play_In_The_Store_Loads_The_Level ()
	{
		World.Launch ();
		World.Load (1);
		World.Find<Main_Menu_UI> ().On_Click_Level (4);
		Engine.Run_Seconds (0.2f);
		Assert.Equal (3, World.Scene);
		Assert.NotNull (GameObject.Find ("Track_4(Clone)"));

		// The prefs outlive World.Load, so the store's Play starts level 4, chosen above, and
		// clears Level_Request.
		World.Load (2);
		World.Find<Store_Script> ().On_Click_Play ();
		Engine.Run_Seconds (0.4f);
		Assert.Equal (3, World.Scene);
		Assert.False (Store_Script.Level_Request);
		Assert.NotNull (GameObject.Find ("Track_4(Clone)"));
	}

	[Fact]
	public void J6_Ball_Store_Buys_Selects_And_The_Level_Uses_The_Ball ()
	{
		World.Launch ();
		// The second ball costs 200 of the 500 credits and is stored as Selected_Ball 2.
		PlayerPrefs.SetInt ("Credits", 500);
		World.Load (2);
		Store_Script Store = World.Find<Store_Script> ();
		Assert.Equal ("Selected", Store.T_Current_Price.text);

		Store.On_Click_Next ();
		Assert.True (Store.Lock.activeSelf);
		Assert.Equal ("200 Credits to Unlock", Store.T_Current_Price.text);
		Store.On_Click_Select ();
		Assert.Equal (300, PlayerPrefs.GetInt ("Credits"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Selected_Ball"));
		Assert.Equal ("Selected", Store.T_Current_Price.text);

		// The fourth ball opens the popup instead of spending the 300 credits left. Three steps
		// back, the first ball is owned but unselected, so its price text is empty.
		Store.On_Click_Next ();
		Store.On_Click_Next ();
		Store.On_Click_Select ();
		Assert.True (Store.Popup.activeSelf);
		Assert.Equal (300, PlayerPrefs.GetInt ("Credits"));

		Store.On_Click_Previous ();
		Store.On_Click_Previous ();
		Store.On_Click_Previous ();
		Assert.True (Store.Button_Select.activeSelf);
		Assert.Equal (string.Empty, Store.T_Current_Price.text);

		// Scene 3 gives the ball the mesh of the stored selection.
		World.Load (3);
		Assert.Equal ("Ball_2", GameObject.FindWithTag ("ball").GetComponent<MeshFilter> ().mesh.name);
	}

	[Fact]
	public void J7_Track_Store_Shows_Buys_And_Selects_Tracks ()
	{
		World.Launch ();
		// The second track costs 500 of the 600 credits and is stored zero-based as Selected_Track
		// 1. The third track then only opens the popup.
		PlayerPrefs.SetInt ("Credits", 600);
		World.Load (2);
		Store_Script Store = World.Find<Store_Script> ();
		Assert.Equal ("Selected", Store.T_Price_Track.text);

		Store.Track_Next ();
		Assert.Equal ("Track_2", Store.Track_Obj.material.mainTexture.name);
		Assert.True (Store.Lock_Track.activeSelf);
		Assert.Equal ("500 Credits to unlock.", Store.T_Price_Track.text);
		Store.Purchase_Track ();
		Assert.Equal (100, PlayerPrefs.GetInt ("Credits"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Selected_Track"));
		Assert.Equal ("Selected", Store.T_Price_Track.text);

		Store.Track_Next ();
		Store.Purchase_Track ();
		Assert.True (Store.Popup.activeSelf);
		Store.Track_Previous ();
		Store.Track_Previous ();
		Assert.True (Store.Button_Track_Select.activeSelf);
		Store.Select_Track ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Selected_Track"));
		// Stepping back from the first track wraps to the last, Track_5.
		Store.Track_Previous ();
		Assert.Equal ("Track_5", Store.Track_Obj.material.mainTexture.name);
	}

	[Fact]
	public void J8_Purchases_Answer_Unpaid_And_Unlock_Only_When_The_Test_Approves ()
	{
		// Starting a purchase only logs the request. Prefs change once the test approves a
		// product; here unlock-all sets no-ads and the status of the last ball.
		World.Launch ();
		World.Load (2);
		World.Find<Store_Script> ().On_Click_Purchase_All_Balls ();
		World.Find<Unity_IAP> ().BuyNoAds ();
		World.Find<Unity_IAP> ().BuyAllLevels ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Purchase_All_Balls"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Purchase_No_Ads"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Levels_Played"));
		Assert.Contains ("Buy / All Balls", GoogleAnalyticsV4.Hits);

		UnityPurchasing.Approve_Purchase (World.Product ("SS_UnlockAll"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Purchase_No_Ads"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Ball_28_Status"));
		Assert.False (World.Find<Store_Script> ().Lock.activeSelf);
	}
}
