/*
 * Exercises the level scene end to end: each test starts a level through World, drives the
 * simulated engine frame by frame or for a span of seconds, and then checks scene objects,
 * PlayerPrefs, the recorded analytics hits and the ad objects. A key given to Input.Release_Key
 * only reads as released in the frame after the call, so each release is followed by Run_Frame or
 * Run_Seconds before its effect is checked. A scene change asked for with LoadScene happens at the
 * start of a later frame, which is why the level, store and menu steps run a short span before
 * asserting.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The jobs of the level scene (J9 to J16).
/// </summary>
public class Level_Jobs_Tests {

	[Fact]
	public void J9_The_Selected_Track_Is_Placed_And_Handed_On ()
	{
		UI_Manager UM = World.Play (4);
		GameObject Track = GameObject.Find ("Track_4(Clone)");
		Assert.Same (GameObject.Find ("Tracks").transform, Track.transform.parent);
		Assert.Same (Track.GetComponent<Level_Details> (), UM.LD);
		Assert.Same (Track.GetComponent<Track_Data> ().S, World.Find<SplineAnimator> ().spline);
		Assert.Equal (GameObject.Find ("startposition").transform.position, GameObject.FindWithTag ("ball").transform.position);
		// The counter shown at the start is one more than the level's Max_Hits; with a Max_Hits of
		// 5, for example, the text would read "Shots Remaining : 6".
		Assert.Equal ("Shots Remaining : " + (UM.LD.Max_Hits + 1), UM.T_Shots_Left.text);

		// Above level 50 the track keeps the prefab's pose, with no parent.
		World.Play (60);
		Assert.Null (GameObject.Find ("Track_60(Clone)").transform.parent);
	}

	[Fact]
	public void J10_The_Walkthrough_Runs_Along_The_Track_Then_Play_Begins ()
	{
		UI_Manager UM = World.Play (2);
		Transform Cam = Camera.main.transform;
		Check_Cam_Path Path = World.Find<Check_Cam_Path> ();
		Assert.Same (Path.transform, Cam.parent);
		Assert.True (Path.Instantiated_Canvas.activeSelf);
		Assert.False (UM.Panel_In_Game_UI.activeSelf);
		// After two seconds of the walkthrough the path object must be more than 2 units along z,
		// so it has moved rather than waiting at the start.
		Engine.Run_Seconds (2f);
		Assert.True (Path.transform.position.z > 2f);

		// Ten more seconds outlast the level-2 walkthrough: the path is disabled, the camera is
		// back under Cam_Parent at (0, 3, -6), and the in-game panels and both controls are on.
		Engine.Run_Seconds (10f);
		Assert.False (Path.enabled);
		Assert.Same (UM.Cam_Parent, Cam.parent);
		Assert.Equal (new Vector3 (0f, 3f, -6f), Cam.localPosition);
		Assert.True (UM.Panel_In_Game_UI.activeSelf);
		Assert.True (UM.Panel_Gizmos.activeSelf);
		Assert.True (UM.CR.enabled);
		Assert.True (UM.GetComponent<Input_Control> ().enabled);

		// An offset moves the run along the spline; Escape ends it at once.
		UM = World.Play (3);
		World.Find<SplineAnimator> ().offSet = 0.5f;
		// A single frame is enough to see the offset: the path object is already past z 10, where
		// the run above needed two seconds to pass z 2.
		Engine.Run_Frame ();
		Assert.True (World.Find<Check_Cam_Path> ().transform.position.z > 10f);
		Input.Release_Key (KeyCode.Escape);
		// Three seconds after the Escape release the in-game panel is on, well short of the twelve
		// seconds the level-2 run was given above.
		Engine.Run_Seconds (3f);
		Assert.True (UM.Panel_In_Game_UI.activeSelf);

		// Level 1 has none, also with SA left to Start's lookup, and Escape in play starts none.
		World.Launch ();
		SceneManager.sceneLoaded += (S, M) => World.Find<Check_Cam_Path> ().SA = null;
		World.Load (3);
		Engine.Run_Seconds (0.3f);
		UM = World.Find<UI_Manager> ();
		Assert.True (UM.GetComponent<Input_Control> ().enabled);
		World.Ball_Enters ("Hole");
		Input.Release_Key (KeyCode.Escape);
		Engine.Run_Seconds (1f);
		Assert.False (UM.Panel_In_Game_UI.activeSelf);
	}

	[Fact]
	public void J11_A_Shot_Follows_The_Aim_And_The_Power_And_The_Rig_Follows_The_Ball ()
	{
		UI_Manager UM = World.Play (1);
		Transform Rig = GameObject.FindWithTag ("Ball_Follow").transform;
		Input.Horizontal = 1f;
		// Full right input for one second turns the rig by about 90 degrees, so the aim turns at
		// roughly 90 degrees per second at full axis.
		Engine.Run_Seconds (1f);
		Input.Horizontal = 0f;
		Assert.InRange (Rig.eulerAngles.y, 88f, 92f);

		Input_Control Shot = UM.GetComponent<Input_Control> ();
		Shot.Power_Slider.value = 8f;
		int Shots = UM.Shots_Left;
		Shot.Hit_Ball ();
		Assert.Equal (Shots - 1, UM.Shots_Left);
		// With the slider at 8, the ball's velocity must equal the rig's forward times 8, within
		// 0.01, and the shot costs exactly one from Shots_Left.
		Assert.True (Vector3.Distance (Rig.forward * 8f, Shot.Ball.velocity) < 0.01f);

		Shot.Ball.transform.position = new Vector3 (1f, 0f, 5f);
		// After one frame the rig sits exactly on the ball, so it follows the ball's position with
		// no offset or lag.
		Engine.Run_Frame ();
		Assert.Equal (Shot.Ball.transform.position, Rig.position);

		// The space and F keys neither complete nor fail the level.
		foreach (KeyCode Key in new[] { KeyCode.Space, KeyCode.F }) {
			Input.Release_Key (Key);
			Engine.Run_Frame ();
		}
		Assert.False (UM.Panel_Level_Completed.activeSelf || UM.Panel_Level_Failed.activeSelf);
	}

	[Fact]
	public void J12_The_Ball_In_The_Hole_Completes_The_Level ()
	{
		UI_Manager UM = World.Play (8, "Levels_Played", 7, "Credits", 100);
		World.Ball_Enters ("Hole");
		Assert.True (UM.Panel_Level_Completed.activeSelf);
		Assert.Equal ("Level 8 Completed", UM.T_Level_Completed.text);
		// The credits rise from the 100 given to Play by the level's Full_Credits, and
		// Levels_Played rises from the 7 given to the completed level 8.
		Assert.Equal (100 + UM.LD.Full_Credits, PlayerPrefs.GetInt ("Credits"));
		Assert.Equal (8, PlayerPrefs.GetInt ("Levels_Played"));
		Assert.True (UM.PoupRateUs.activeSelf);
		Assert.False (UM.GetComponent<Input_Control> ().enabled);
		Assert.Contains ("Level Result / Level 8 Complete", GoogleAnalyticsV4.Hits);

		Engine.Run_Seconds (1.1f);
		Assert.True (GameObject.Find ("Audio_Applause(Clone)").GetComponent<AudioSource> ().isPlaying);
		Assert.Contains ("Video Counts / Level 8 - 0", GoogleAnalyticsV4.Hits);
	}

	[Fact]
	public void J13_The_Recorded_Shot_Plays_Back_In_A_Loop ()
	{
		World.Play (1);
		Transform Ball = GameObject.FindWithTag ("ball").transform;
		Transform Rig = GameObject.FindWithTag ("Ball_Follow").transform;
		Replay_System Replay = Camera.main.GetComponent<Replay_System> ();
		World.Ball_Enters ("Start_Replay");
		// Entering Start_Replay plus one frame puts the replay into Recording; the next 50 frames
		// move the ball 0.2 per frame along z, 10 units in all, and are what gets recorded.
		Engine.Run_Frame ();
		Assert.Equal (Replay_System.Replay_Status.Recording, Replay.replayStatus);
		Vector3 First = Rig.position;
		for (int Frame = 1; Frame <= 50; Frame++) {
			Ball.position = First + new Vector3 (0f, 0f, 0.2f * Frame);
			Engine.Run_Frame ();
		}

		World.Ball_Enters ("Hole");
		// 2.05 seconds after the hole, playback is ready: the ball hangs under the rig and the rig
		// is back at the first recorded pose, within 0.01.
		Engine.Run_Seconds (2.05f);
		Assert.True (Replay.Canvas_Replay.activeSelf);
		Assert.Same (Rig, Ball.parent);
		Assert.Equal (Replay_System.Replay_Status.ReadyToPlay, Replay.replayStatus);
		Assert.True (Vector3.Distance (First, Rig.position) < 0.01f);

		// Played forward, then back to the first pose, again and again.
		bool Moved = false;
		int Restarts = 0;
		// Restarts counts the frames where the status changes to ReadyToPlay; at each such change
		// the rig must be back at First, and over 600 frames this must happen at least twice while
		// the rig also gets more than 5 of the 10 recorded units ahead of First.
		for (int Frame = 0; Frame < 600; Frame++) {
			Replay_System.Replay_Status Last = Replay.replayStatus;
			Engine.Run_Frame ();
			Moved |= Rig.position.z > First.z + 5f;
			if (Replay.replayStatus == Replay_System.Replay_Status.ReadyToPlay) {
				Restarts += Last == Replay.replayStatus ? 0 : 1;
				Assert.True (Last != Replay.replayStatus || Vector3.Distance (First, Rig.position) < 0.01f);
			}
		}
		Assert.True (Moved);
		Assert.True (Restarts >= 2);
	}

	[Fact]
	public void J14_Running_Out_Of_Shots_Fails_And_Continue_Gives_Three_More ()
	{
		UI_Manager UM = World.Play (1);
		Input_Control Shot = UM.GetComponent<Input_Control> ();
		Shot.Power_Slider.value = 1f;
		// Two rounds show that Continue works again after a second failure and restores 3 shots
		// each time.
		for (int i = 0; i < 2; i++) {
			while (UM.Shots_Left > 0) Shot.Hit_Ball ();
			// One more hit with no shots left keeps Shots_Left at 0 rather than going negative.
			Shot.Hit_Ball ();
			Assert.Equal (0, UM.Shots_Left);
			Engine.Run_Seconds (3.1f);
			Assert.True (UM.Panel_Level_Failed.activeSelf);
			Assert.Equal ("Level 1 Fail", UM.T_Level_Failed.text);
			Assert.True (Ad.bannerView.Visible);

			UM.Show_Ad_For_Continue ();
			Assert.Equal (3, UM.Shots_Left);
			Assert.False (UM.Panel_Level_Failed.activeSelf);
			Assert.True (UM.Panel_In_Game_UI.activeSelf);
		}
		Shot.Hit_Ball ();
		// A shot after the second continue brings 3 down to 2, so the restored shots can be used.
		Assert.Equal (2, UM.Shots_Left);
	}

	[Fact]
	public void J15_The_Pause_Menu_Stops_Time_Loads_Scenes_And_Saves_Answers ()
	{
		UI_Manager UM = World.Play (5);
		SplineAnimator SA = World.Find<SplineAnimator> ();
		UM.On_Click_Pause ();
		float Passed = SA.passedTime;
		Engine.Run_Seconds (1f);
		// While paused, SplineAnimator's passedTime does not change through a full second of
		// frames, and Resume sets timeScale back to 1.
		Assert.Equal (Passed, SA.passedTime);
		Assert.True (UM.Panel_Pause.activeSelf);
		UM.On_Click_Resume ();
		Assert.Equal (1f, Time.timeScale);

		UM.OnRateUS_NotNow ();
		// "Not now" stores "maybe", and "Yes" then overwrites the same key with "done".
		Assert.Equal ("maybe", PlayerPrefs.GetString ("Rating_Response"));
		UM.OnRateUS_Yes ();
		Assert.Equal ("done", PlayerPrefs.GetString ("Rating_Response"));
		Assert.Contains ("Rate Us Response / Yes I Will", GoogleAnalyticsV4.Hits);
		UM.On_Click_More_Games ("Pause");
		Assert.Contains ("More Games Click / Pause", GoogleAnalyticsV4.Hits);
		UM.On_Click_Remove_Ads ();
		Assert.Contains ("Buy / Ads", GoogleAnalyticsV4.Hits);

		UM.On_Click_Next_Level ();
		Engine.Run_Seconds (0.2f);
		// From level 5, Next Level stores 6 as Selected_Level, and 0.2 seconds later the level-6
		// track has been built.
		Assert.Equal (6, PlayerPrefs.GetInt ("Selected_Level"));
		Assert.NotNull (GameObject.Find ("Track_6(Clone)"));

		World.Find<UI_Manager> ().On_Click_Store ();
		Engine.Run_Seconds (0.2f);
		Assert.Equal (2, World.Scene);
		// The store leads to scene 2, so a level scene is loaded again to try Main Menu from
		// there, which leads to scene 1.
		World.Load (3);
		World.Find<UI_Manager> ().On_Click_Main_Menu ();
		Engine.Run_Seconds (0.2f);
		Assert.Equal (1, World.Scene);
	}

	[Fact]
	public void J16_Interstitial_Video_Button_And_No_Ads ()
	{
		World.Play (1);
		GameObject Black = World.Find<Show_Ad> ().black_panel;
		Assert.Equal (1, Ad.interstitial.Times_Shown);
		Assert.True (Black.activeSelf);
		// timeScale is set to 0.5 first so that the check below shows it is put back to 1 once the
		// black panel has gone within half a second.
		Time.timeScale = 0.5f;
		Engine.Run_Seconds (0.5f);
		Assert.False (Black.activeSelf);
		Assert.Equal (1f, Time.timeScale);

		World.Launch ();
		PlayerPrefs.SetInt ("IsUpdateShown_1", 1);
		World.Load (1);
		CanvasGroup Button = World.Find<Check_RewardedVideo> ().GetComponent<CanvasGroup> ();
		Advertisement.Ready = false;
		Engine.Run_Frame ();
		// With no video ready the button is faded to alpha 0.3 and can't be clicked; one frame
		// after Ready turns true it is clickable again.
		Assert.Equal (0.3f, Button.alpha);
		Assert.False (Button.interactable);
		Advertisement.Ready = true;
		Engine.Run_Frame ();
		Assert.True (Button.interactable);

		UI_Manager UM = World.Play (2, "Purchase_No_Ads", 1);
		UM.On_Click_Pause ();
		// With Purchase_No_Ads at 1, neither the interstitial nor the banner exists, even after
		// pausing.
		Assert.Null (Ad.interstitial);
		Assert.Null (Ad.bannerView);
	}
}
