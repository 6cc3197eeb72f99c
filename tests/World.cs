using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: a fresh launch of the game on the example's scenes.
/// </summary>
public static class World {

	/// <summary>
	/// Empties the world and the game's statics, as a new launch does, and runs scene 0's first frame.
	/// </summary>
	public static void Launch ()
	{
		Engine.Reset ();
		Store_Script.Level_Request = false;
		DailyRewardManager.isRequested = false;
		Detect_Exit_Button.isVisited = false;
		Ad.bannerView = null;
		Ad.interstitial = null;
		foreach (string Field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
			typeof (Unity_IAP).GetField (Field, BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, null);
		Scenes.Start ();
		Engine.Run_Frame ();
	}

	/// <summary>
	/// Loads a scene as the engine does and runs its first frame.
	/// </summary>
	public static void Load (int Scene)
	{
		SceneManager.LoadScene (Scene);
		Engine.Run_Frame ();
	}

	/// <summary>
	/// Launches, then starts the level scene on the given level with the prefs given as key, value.
	/// </summary>
	public static UI_Manager Play (int Level, params object[] Prefs)
	{
		Launch ();
		PlayerPrefs.SetInt ("Selected_Level", Level);
		for (int i = 0; i < Prefs.Length; i += 2) PlayerPrefs.SetInt ((string) Prefs [i], (int) Prefs [i + 1]);
		Load (3);
		Engine.Run_Seconds (0.3f);
		return Find<UI_Manager> ();
	}

	public static T Find<T> () where T : class { return Object.FindObjectOfType<T> (); }

	public static int Scene { get { return SceneManager.GetActiveScene ().buildIndex; } }

	public static string Product (string Field)
	{
		return (string) typeof (Unity_IAP).GetField (Field, BindingFlags.Static | BindingFlags.NonPublic).GetValue (null);
	}

	public static void Ball_Enters (string Trigger)
	{
		GameObject.Find (Trigger).SendMessage ("OnTriggerEnter", GameObject.FindWithTag ("ball").GetComponent<SphereCollider> ());
	}
}
