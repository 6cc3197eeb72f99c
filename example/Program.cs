using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game on the stand-in engine and runs frames for the seconds given (default 10,
/// which reaches the main menu), printing what the game logs. A player closes the update notice
/// when it shows.
/// </summary>
public static class Program {

	public static void Main (string[] args)
	{
		float Seconds = args.Length > 0 ? float.Parse (args [0], CultureInfo.InvariantCulture) : 10f;

		Scenes.Start ();
		for (float T = 0f; T < Seconds; T += Engine.Frame_Time) {
			Engine.Run_Frame ();

			DailyRewardManager DRM = UnityEngine.Object.FindObjectOfType<DailyRewardManager> ();
			if (DRM && DRM.UpdatePopup.activeSelf) {
				Console.WriteLine ("[Player] presses OK on the update notice");
				DRM.OnUpdaetPopup_OK ();
			}
		}

		Console.WriteLine ("Scene " + SceneManager.GetActiveScene ().buildIndex + " after " + Seconds + " s; credits: " + PlayerPrefs.GetInt ("Credits", 0));
		DailyRewardManager Menu = UnityEngine.Object.FindObjectOfType<DailyRewardManager> ();
		if (Menu && Menu.DailyRewardPoup.activeSelf) {
			Console.WriteLine ("Daily reward popup shown:");
			foreach (DailyRewardButton Slot in Menu.RewardButtons)
				Console.WriteLine ("  day " + Slot.DayValue + ": " + Slot.T_Rewards.text.Replace ("\n", " ") + (Slot.GetComponent<Button_Blink> ().enabled ? ", today, blinking" : ", alpha " + Slot.GetComponent<CanvasGroup> ().alpha));
		}
	}
}
