/*
 * Checks the rules under the jobs by starting scene 3 with World.Play, which launches, stores the
 * level and the given prefs, and runs 0.3 s. Each case then fires one event, such as the ball
 * entering the hole, an approved purchase or a completed panel. It reads the result from the prefs
 * or from the level's components.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the jobs rest on: credits, reward days, ownership, purchases, rate-us levels, the
/// walkthrough speeds, the chosen ball and the end of the shots.
/// </summary>
public class Rules_Tests {

	[Fact]
	public void Full_Credits_On_A_First_Completion_Half_After_And_Levels_Played_Never_Drops ()
	{
		// Level 4 after three levels played is a first completion and pays Full_Credits. Replayed
		// after four, it adds Half_Credits to the 10 already held.
		UI_Manager UM = World.Play (4, "Levels_Played", 3);
		World.Ball_Enters ("Hole");
		Assert.Equal (UM.LD.Full_Credits, PlayerPrefs.GetInt ("Credits"));

		UM = World.Play (4, "Levels_Played", 4, "Credits", 10);
		World.Ball_Enters ("Hole");
		Assert.Equal (10 + UM.LD.Half_Credits, PlayerPrefs.GetInt ("Credits"));

		// Finishing level 2 after five levels played leaves Levels_Played at 5.
		World.Play (2, "Levels_Played", 5);
		World.Ball_Enters ("Hole");
		Assert.Equal (5, PlayerPrefs.GetInt ("Levels_Played"));
	}

	[Fact]
	public void Reward_Days_Grow_To_The_Fifth_And_Only_A_Later_Date_Opens_The_Popup ()
	{
		// Each case gives the collected rewards, the blinking button and the credits. With 4 and
		// with 9 collected, both land on the fifth button and 250 credits, so day five is the cap.
		foreach ((int Collected, int Today, int Credits) in new[] { (0, 0, 50), (4, 4, 250), (9, 4, 250) }) {
			World.Launch ();
			PlayerPrefs.SetInt ("IsUpdateShown_1", 1);
			PlayerPrefs.SetInt ("CollectedRewards", Collected);
			World.Load (1);
			DailyRewardManager DRM = World.Find<DailyRewardManager> ();
			Assert.Equal (Credits, PlayerPrefs.GetInt ("Credits"));
			for (int Day = 0; Day < 5; Day++)
				Assert.Equal (Day == Today, DRM.RewardButtons [Day].GetComponent<Button_Blink> ().enabled);
		}

		// The stored date is today's day in December. This year's is never before today and keeps
		// the popup shut, while last year's always is before today.
		foreach ((int Years_Back, bool Shown) in new[] { (0, false), (1, true) }) {
			World.Launch ();
			PlayerPrefs.SetInt ("IsUpdateShown_1", 1);
			PlayerPrefs.SetInt ("RewardDay", DateTime.Today.Day);
			PlayerPrefs.SetInt ("RewardMonth", 12);
			PlayerPrefs.SetInt ("RewardYear", DateTime.Today.Year - Years_Back);
			World.Load (1);
			Assert.Equal (Shown, World.Find<DailyRewardManager> ().DailyRewardPoup.activeSelf);
		}
	}

	[Fact]
	public void All_Balls_Bought_Shows_Every_Ball_Unlocked_And_Owns_The_Tracks ()
	{
		World.Launch ();
		PlayerPrefs.SetInt ("Purchase_All_Balls", 1);
		World.Load (2);
		Store_Script Store = World.Find<Store_Script> ();
		// Stepping back from the first ball wraps to ball 28, shown unlocked with no unlock-all
		// offer. The tracks wrap the same way and are owned too.
		Store.On_Click_Previous ();
		Assert.False (Store.Lock.activeSelf);
		Assert.True (Store.Button_Select.activeSelf);
		Assert.False (Store.Button_Unlock_All.activeSelf);

		Store.Unlock_All_Balls ();
		Store.On_Click_Select ();
		Assert.Equal (28, PlayerPrefs.GetInt ("Selected_Ball"));
		Store.Track_Previous ();
		Assert.True (Store.Button_Track_Select.activeSelf);
	}

	[Fact]
	public void Approved_No_Ads_And_All_Levels_Drop_Every_Ad_And_The_Level_Purchase_Buttons ()
	{
		// No-ads removes the shown banner, and later pauses bring none back. All levels sets
		// Levels_Played to 75.
		UI_Manager UM = World.Play (1);
		UM.On_Click_Pause ();
		Assert.True (Ad.bannerView.Visible);
		UnityPurchasing.Approve_Purchase (World.Product ("SS_NoAds"));
		Assert.Null (Ad.bannerView);
		UM.On_Click_Resume ();
		UM.On_Click_Pause ();
		Assert.Null (Ad.bannerView);

		UnityPurchasing.Approve_Purchase (World.Product ("SS_AllLevels"));
		Assert.Equal (75, PlayerPrefs.GetInt ("Levels_Played"));
		Assert.False (UM.GetComponent<Purchase_All_Levels_Buttons> ().All_Levels [0].activeSelf);
	}

	[Fact]
	public void Rate_Us_Opens_Once_At_Its_Levels_And_Never_After_An_Answer ()
	{
		// Only level 75 also prompts about new levels. Closing the popup and completing again does
		// not ask a second time.
		foreach (int Level in new[] { 8, 18, 27, 36, 45, 66, 75, 9 }) {
			bool Asks = Level != 9;
			UI_Manager UM = World.Play (Level);
			UM.Open_Panel_Level_Completed ();
			Assert.Equal (Asks, UM.PoupRateUs.activeSelf);
			Assert.Equal (Level == 75, UM.prompt_new_levels.activeSelf);
			UM.PoupRateUs.SetActive (false);
			UM.Open_Panel_Level_Completed ();
			Assert.False (UM.PoupRateUs.activeSelf);
		}
		UI_Manager Denied = World.Play (18);
		Denied.OnRateUS_NeverAsk ();
		Denied.Open_Panel_Level_Completed ();
		Assert.False (Denied.PoupRateUs.activeSelf);
		Assert.Equal ("deny", PlayerPrefs.GetString ("Rating_Response"));
	}

	[Fact]
	public void Walkthrough_Speed_Cycles_Normal_Double_Half ()
	{
		World.Play (10);
		SplineAnimator SA = World.Find<SplineAnimator> ();
		Walkthrough_Speed_Controller Speed = SA.GetComponent<Walkthrough_Speed_Controller> ();
		Engine.Run_Seconds (0.3f);
		// On level 10 the normal speed is 0.12 - 10 × 0.0013 = 0.107, so the cycle runs 0.214,
		// then 0.0535, then 0.107 again.
		float Normal = 0.12f - 10 * 0.0013f;
		Assert.Equal (Normal, SA.speed, 5);
		Assert.Same (Speed.Speed_Normal, Speed.Button_Speed.sprite);
		Speed.Apply_Next_Speed ();
		Assert.Equal (Normal * 2f, SA.speed, 5);
		Speed.Apply_Next_Speed ();
		Assert.Equal (Normal / 2f, SA.speed, 5);
		Assert.Same (Speed.Speed_Half, Speed.Button_Speed.sprite);
		Speed.Apply_Next_Speed ();
		Assert.Equal (Normal, SA.speed, 5);
	}

	/// <summary>
	/// Balls share meshes and textures. Ball 29, past the last ball 28, falls back to ball 1's
	/// look.
	/// </summary>
	[Theory]
	[InlineData (1, "Ball_1", 0)]
	[InlineData (10, "Ball_3", 1)]
	[InlineData (28, "Ball_7", 3)]
	[InlineData (29, "Ball_1", 0)]
	public void The_Selected_Ball_Picks_Its_Mesh_And_Texture (int Ball, string Mesh, int Texture)
	{
		World.Play (1, "Selected_Ball", Ball);
		GameObject Played = GameObject.FindWithTag ("ball");
		Assert.Equal (Mesh, Played.GetComponent<MeshFilter> ().mesh.name);
		Assert.Same (World.Find<Start_Game> ().T_Balls [Texture], Played.GetComponent<Renderer> ().material.mainTexture);
	}

	[Fact]
	public void A_Ball_That_Reaches_The_Hole_After_The_Last_Shot_Does_Not_Fail ()
	{
		// The shots run out before the ball sinks. After 3.1 s no failure panel shows, and a later
		// hit uses no shot.
		UI_Manager UM = World.Play (1);
		Input_Control Shot = UM.GetComponent<Input_Control> ();
		while (UM.Shots_Left > 0) Shot.Hit_Ball ();
		World.Ball_Enters ("Hole");
		Engine.Run_Seconds (3.1f);
		Assert.False (UM.Panel_Level_Failed.activeSelf);
		UM.Shots_Left = 1;
		Shot.Hit_Ball ();
		Assert.Equal (1, UM.Shots_Left);
	}
}
