using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds the objects of each scene, as the scene would hold them, whenever
/// the game loads it. Scenes by build index: 0 splash, 1 main menu, 2 store, 3 the level scene.
/// </summary>
public static class Scenes {

	public const int Levels = 75;

	/// <summary>
	/// Starts the game as the engine does: scene 0 is loaded on the next frame.
	/// </summary>
	public static void Start ()
	{
		// Each call adds one more handler, and each handler builds the loaded scene once, so a
		// second call to Start would build every scene twice.
		SceneManager.sceneLoaded += (Scene S, LoadSceneMode Mode) => Build (S.buildIndex);
		// The handler is added before this load, so scene 0 is built by it too.
		SceneManager.LoadScene (0);
	}

	static void Build (int Index)
	{
		// Any index above 2, not only 3, builds the level scene.
		if (Index == 0) Build_Splash ();
		else if (Index == 1) Build_Menu ();
		else if (Index == 2) Build_Store ();
		else Build_Level ();
	}

	static GameObject Make (string Name, Transform Parent = null, string Tag = "Untagged")
	{
		GameObject G = new GameObject (Name) { tag = Tag };
		// With false, the new object keeps its zero local pose under the parent, whatever the
		// parent's own position and rotation.
		G.transform.SetParent (Parent, false);
		return G;
	}

	static T Add<T> (string Name, Transform Parent = null) where T : Component, new()
	{
		return Make (Name, Parent).AddComponent<T> ();
	}

	static GoogleAnalyticsV4 Analytics ()
	{
		return Add<GoogleAnalyticsV4> ("GoogleAnalytics");
	}

	static void Build_Splash ()
	{
		// Kept from here on by DontDestroy_OnLOad.
		GameObject Manager = Make ("Manager");
		Manager.AddComponent<DontDestroy_OnLOad> ();
		Manager.AddComponent<Loading_Manager> ();
		// Unity_IAP gets the Manager's own GoogleAnalyticsV4, not one built per scene by
		// Analytics.
		Manager.AddComponent<Unity_IAP> ().GAV4 = Manager.AddComponent<GoogleAnalyticsV4> ();

		GoToMainMenu Splash = Add<GoToMainMenu> ("Splash");
		Splash.Im = Add<Image> ("Fade", Splash.transform);
		Splash.Speed = 2f;
		Splash.Duration = 2f;
		Splash.Col_Trans = new Color (0f, 0f, 0f, 0f);
		Splash.Col_Opeq = new Color (0f, 0f, 0f, 1f);
		Splash.Allow = true;
	}

	static void Build_Menu ()
	{
		GameObject Cam = Make ("Main Camera", null, "MainCamera");
		Cam.AddComponent<Camera> ();
		Cam.AddComponent<Main_Menu_UI> ();
		Purchase_All_Levels_Buttons Buttons = Cam.AddComponent<Purchase_All_Levels_Buttons> ();
		Buttons.All_Levels.Add (Make ("Button_All_Levels"));
		Buttons.All_Levels.Add (Make ("Button_All_Levels_Banner"));

		GoogleAnalyticsV4 GAV4 = Analytics ();
		Transform Canvas = Make ("Canvas").transform;

		// Each level button is named for its level and holds its lock image.
		for (int Level = 1; Level <= Levels; Level++)
			Add<SetLockImage> ("Image", Make (Level.ToString (), Canvas).transform);

		DailyRewardManager DRM = Add<DailyRewardManager> ("DailyReward");
		DRM.googleAnalytics = GAV4;
		DRM.UpdatePopup = Make ("Popup_Update", Canvas);
		DRM.DailyRewardPoup = Make ("Popup_DailyReward", Canvas);
		DRM.PoupupRewardDoubled = Make ("Popup_RewardDoubled", Canvas);
		DRM.ColWhite = Color.white;
		DRM.S_Border = new Sprite { name = "Border" };
		DRM.RewardButtons = new List<DailyRewardButton> ();
		// Five day slots, each rewarding 50 times its day: day 1 gives 50 and day 5 gives 250.
		for (int Day = 1; Day <= 5; Day++) {
			DailyRewardButton Slot = Add<DailyRewardButton> ("Day_" + Day, DRM.DailyRewardPoup.transform);
			Slot.DayValue = Day;
			Slot.RewardValue = 50 * Day;
			Slot.DRM = DRM;
			Slot.T_Rewards = Add<Text> ("Text", Slot.transform);
			Slot.gameObject.AddComponent<Image> ();
			Slot.gameObject.AddComponent<CanvasGroup> ();
			Slot.gameObject.AddComponent<Button_Blink> ().enabled = false;
			DRM.RewardButtons.Add (Slot);
		}
		Add<CanvasGroup> ("Button_Double_Reward", DRM.DailyRewardPoup.transform).gameObject.AddComponent<Check_RewardedVideo> ();

		Add<On_Facebook_Click> ("Facebook", Canvas).GAV4 = GAV4;
		Add<On_Twitter_Click> ("Twitter", Canvas).GAV4 = GAV4;
		Add<On_Youtube_Click> ("Youtube", Canvas).GAV4 = GAV4;
		Add<Detect_Exit_Button> ("Exit", Canvas).ExitButton = Make ("Button_Exit", Canvas);
	}

	static void Build_Store ()
	{
		GameObject Cam = Make ("Main Camera", null, "MainCamera");
		Cam.AddComponent<Camera> ();
		Store_Script Store = Cam.AddComponent<Store_Script> ();
		Store.GAV4 = Analytics ();
		Transform Canvas = Make ("Canvas").transform;

		// Seven meshes in four textures; the first ball is free.
		Store.Balls = new List<GameObject> ();
		Store.Prices = new List<int> ();
		// Prices are 100 times the ball number, so ball 2 costs 200 and ball 28 costs 2800.
		for (int Ball = 1; Ball <= 28; Ball++) {
			Store.Balls.Add (Make ("Ball_" + Ball, Canvas));
			Store.Prices.Add (Ball == 1 ? 0 : 100 * Ball);
		}
		Store.Lock = Make ("Lock", Canvas);
		Store.T_You_Have = Add<Text> ("Text_You_Have", Canvas);
		Store.T_Current_Price = Add<Text> ("Text_Price", Canvas);
		Store.Button_Unlock_All = Make ("Button_Unlock_All", Canvas);
		Store.Button_Select = Make ("Button_Select", Canvas);
		Store.Button_Purchase_ball = Make ("Button_Purchase_Ball", Canvas);
		Store.Loading_Screen = Make ("Loading_Screen", Canvas);
		Store.Popup = Make ("Popup_Credits", Canvas);

		Store.T_Price_Track = Add<Text> ("Text_Price_Track", Canvas);
		Store.price_Track = 500;
		Store.Button_Track_Purchase = Make ("Button_Track_Purchase", Canvas);
		Store.Button_Track_Select = Make ("Button_Track_Select", Canvas);
		Store.Lock_Track = Make ("Lock_Track", Canvas);
		Store.Track_Obj = Add<MeshRenderer> ("Track_Preview");
		Store.T_Track = new List<Texture> ();
		for (int Track = 1; Track <= 5; Track++)
			Store.T_Track.Add (new Texture { name = "Track_" + Track });
	}

	static void Build_Level ()
	{
		GoogleAnalyticsV4 GAV4 = Analytics ();
		Transform Canvas = Make ("Canvas").transform;

		GameObject Ball = Make ("Ball", null, "ball");
		Ball.AddComponent<Rigidbody> ();
		Ball.AddComponent<SphereCollider> ();
		Ball.AddComponent<MeshFilter> ();
		Ball.AddComponent<MeshRenderer> ();

		// The rig follows the ball and carries the main camera.
		GameObject Rig = Make ("Ball_Follower", null, "Ball_Follow");
		Rig.AddComponent<Ball_Follow> ().Ball = Ball.transform;
		// It is off when built, and UM.CR below points at this same component.
		Rig.AddComponent<Camera_Rotation> ().enabled = false;
		Rig.AddComponent<TrailRenderer> ();
		GameObject Cam = Make ("Main Camera", Rig.transform, "MainCamera");
		// The camera sits 3 above and 6 behind the rig, pitched 20 degrees down.
		Cam.transform.localPosition = new Vector3 (0f, 3f, -6f);
		Cam.transform.localEulerAngles = new Vector3 (20f, 0f, 0f);
		Cam.AddComponent<Camera> ();
		Replay_System Replay = Cam.AddComponent<Replay_System> ();
		Replay.Ball = Ball.transform;
		// Replay.Cam is the rig, and the camera rides on it at the offset above.
		Replay.Cam = Rig.transform;
		Replay.Frame_Rate = 30f;
		Replay.Delta_Multiplayer = 10f;
		Replay.Canvas_Replay = Make ("Canvas_Replay", Canvas);

		GameObject Control = Make ("Cam_UI", null, "Cam_UI");
		UI_Manager UM = Control.AddComponent<UI_Manager> ();
		UM.googleAnalytics = GAV4;
		UM.Panel_Pause = Make ("Panel_Pause", Canvas);
		UM.Panel_In_Game_UI = Make ("Panel_In_Game_UI", Canvas);
		UM.Panel_Level_Failed = Make ("Panel_Level_Failed", Canvas);
		UM.Panel_Level_Completed = Make ("Panel_Level_Completed", Canvas);
		UM.Panel_Gizmos = Make ("Panel_Gizmos", Canvas);
		UM.Loading_Screen = Make ("Loading_Screen", Canvas);
		UM.T_Level_Failed = Add<Text> ("Text_Level_Failed", UM.Panel_Level_Failed.transform);
		UM.T_Level_Completed = Add<Text> ("Text_Level_Completed", UM.Panel_Level_Completed.transform);
		UM.T_Level_Credits = Add<Text> ("Text_Level_Credits", UM.Panel_Level_Completed.transform);
		UM.T_Total_Credits = Add<Text> ("Text_Total_Credits", UM.Panel_Level_Completed.transform);
		UM.T_Shots_Left = Add<Text> ("Text_Shots_Left", UM.Panel_In_Game_UI.transform);
		UM.Button_Next = Make ("Button_Next", UM.Panel_Level_Completed.transform);
		UM.prompt_new_levels = Make ("Prompt_New_Levels", UM.Panel_Level_Completed.transform);
		UM.PoupRateUs = Make ("Popup_Rate_Us", Canvas);
		UM.MG1 = Make ("More_Games_1", UM.Panel_Pause.transform).transform;
		UM.MG2 = Make ("More_Games_2", UM.Panel_Pause.transform).transform;
		UM.MG3 = Make ("More_Games_3", UM.Panel_Pause.transform).transform;
		// The rig already holds the Camera_Rotation added above, so this is never null.
		UM.CR = Rig.GetComponent<Camera_Rotation> ();
		UM.Cam_Parent = Rig.transform;

		Input_Control Shot = Control.AddComponent<Input_Control> ();
		Shot.enabled = false;
		Shot.Ball = Ball.GetComponent<Rigidbody> ();
		Shot.Power_Slider = Add<Slider> ("Slider_Power", UM.Panel_In_Game_UI.transform);
		Control.AddComponent<Camera_Animation> ();
		Control.AddComponent<Extra_Tracking> ().GAV4 = GAV4;
		// The level scene's own Purchase_All_Levels_Buttons holds just the one button on the pause
		// panel.
		Control.AddComponent<Purchase_All_Levels_Buttons> ().All_Levels.Add (Make ("Button_All_Levels", UM.Panel_Pause.transform));

		GameObject Walkthrough = Make ("Walkthrough");
		SplineAnimator SA = Walkthrough.AddComponent<SplineAnimator> ();
		SA.UIManagerRef = UM;
		Check_Cam_Path Path = Walkthrough.AddComponent<Check_Cam_Path> ();
		Path.SA = SA;
		Path.Cam_UI = Control;
		Path.Instantiated_Canvas = Make ("Canvas_Walkthrough", Canvas);
		Walkthrough_Speed_Controller Speed = Walkthrough.AddComponent<Walkthrough_Speed_Controller> ();
		Speed.Button_Speed = Add<Image> ("Button_Speed", Path.Instantiated_Canvas.transform);
		Speed.Speed_Normal = new Sprite { name = "Speed_Normal" };
		Speed.Speed_Double = new Sprite { name = "Speed_Double" };
		Speed.Speed_Half = new Sprite { name = "Speed_Half" };

		Start_Game Game = Add<Start_Game> ("Game");
		Game.Ball = Ball;
		Game.Ball_Follower = Rig.transform;
		Game.T_Balls = new List<Texture> ();
		for (int Texture = 1; Texture <= 4; Texture++)
			Game.T_Balls.Add (new Texture { name = "Ball_Texture_" + Texture });

		Enable_Track Tracks = Add<Enable_Track> ("Tracks");
		Tracks.SA = SA;
		Tracks.UM = UM;
		Tracks.Tracks = Track_Prefabs ();

		Add<Show_Ad> ("Ad").black_panel = Make ("Black_Panel", Canvas);
	}

	/// <summary>
	/// One track prefab a level, kept under an inactive root: three pieces along z (start, replay
	/// trigger, hole) and the walkthrough path above them.
	/// </summary>
	static List<GameObject> Track_Prefabs ()
	{
		Transform Prefabs = Make ("Prefabs").transform;
		// With the root inactive, every track under it is inactive in the hierarchy, so Find and
		// FindObjectOfType skip the prefabs and find only their clones.
		Prefabs.gameObject.SetActive (false);
		// One applause object is shared by every level's End_Trigger.
		GameObject Applause = Make ("Audio_Applause", Prefabs);
		Applause.AddComponent<AudioSource> ();

		List<GameObject> Tracks = new List<GameObject> ();
		for (int Level = 1; Level <= Levels; Level++) {
			GameObject Track = Make ("Track_" + Level, Prefabs);
			Level_Details LD = Track.AddComponent<Level_Details> ();
			// Level 8 gives 180 full credits and 90 half; level 75 gives 850 and 425.
			LD.Full_Credits = 100 + 10 * Level;
			// This is integer halving, but every full value is a multiple of 10, so nothing is
			// lost.
			LD.Half_Credits = LD.Full_Credits / 2;
			// Over levels 1, 2 and 3 this gives 3, 4 and 2, since Level % 3 is 1, 2 and 0.
			LD.Max_Hits = 2 + Level % 3;

			Track_Data Data = Track.AddComponent<Track_Data> ();
			Data.LD = LD;
			Data.S = Add<Spline> ("_WalkthroughPath_" + Level, Track.transform);

			Transform[] Pieces = new Transform[3];
			string[] Names = { "1_Start", "2_Piece", "3_End" };
			for (int Piece = 0; Piece < 3; Piece++) {
				Pieces [Piece] = Make (Names [Piece], Track.transform).transform;
				// The pieces sit at z 0, 10 and 20, and the path points named 000 to 002 sit 3.5
				// above each.
				Pieces [Piece].localPosition = new Vector3 (0f, 0f, 10f * Piece);
				Make ("00" + Piece, Data.S.transform).transform.localPosition = new Vector3 (0f, 3.5f, 10f * Piece);
			}
			// This lies at the first piece's origin, which is the track's local origin.
			Make ("startposition", Pieces [0]);
			Make ("Start_Replay", Pieces [1]).AddComponent<Start_Replay_Trigger> ();
			GameObject Hole = Make ("Hole", Pieces [2]);
			Hole.AddComponent<AudioSource> ();
			Hole.AddComponent<End_Trigger> ().Audio_Applause = Applause;
			Tracks.Add (Track);
		}
		return Tracks;
	}
}
