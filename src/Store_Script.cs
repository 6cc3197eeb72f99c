/*
 * Runs the store screen for balls and tracks, keeping all saved state in PlayerPrefs:
 * Ball_N_Status, IsPurchaseTrack_N, Selected_Ball, Selected_Track, Credits and Purchase_All_Balls.
 * Current_Ball and Current_Track are the items being browsed; Selected_Ball and Selected_Track are
 * the ones chosen. Show_Ball and Set_Track redraw the lock, price text and buttons from those
 * values and the saved flags. A purchase spends Total_Credits, saves the new balance and the owned
 * flag, logs a GAV4 event and selects the item; with too few credits, Popup opens instead.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Store_Script : MonoBehaviour {
	public List<GameObject> Balls;
	public GameObject Lock;
	public List<int> Prices;
	public Text T_You_Have;
	public Text T_Current_Price;
	public int Current_Ball;
	public int Selected_Ball;
	public int Total_Credits;
	public GameObject Button_Unlock_All;
	public GameObject Button_Select;
	public GameObject Loading_Screen;
	public static bool Level_Request;
	public bool Do_Rest;
	public GameObject Button_Purchase_ball;
	public GoogleAnalyticsV4 GAV4;

	public Text T_Price_Track;
	public int price_Track;
	public GameObject Button_Track_Purchase,Button_Track_Select;

	public int Current_Track;
	public int Selected_Track;
	public GameObject Lock_Track;

	public Renderer Track_Obj;
	public List<Texture> T_Track;
	public GameObject Popup;

	/// <summary>
	/// Restores first-run values: only ball 1 owned, ball 1 and track 0 selected, and no credits,
	/// levels played or purchases.
	/// </summary>
	void Reset_Data()
	{
		PlayerPrefs.SetInt ("Ball_1_Status", 1);

		for (int Count = 2; Count <= 7; Count++) 
		{
			PlayerPrefs.SetInt ("Ball_" + Count + "_Status", 0);
		}

		PlayerPrefs.SetInt ("Purchase_No_Ads", 0);
		PlayerPrefs.SetInt ("Selected_Ball", 1);
		PlayerPrefs.SetInt ("Purchase_All_Balls", 0);
		PlayerPrefs.SetInt ("Credits", 0);
		PlayerPrefs.SetInt ("Levels_Played", 0);
		PlayerPrefs.SetInt ("IsPurchaseTrack_1", 0);
		PlayerPrefs.SetInt ("Selected_Track", 0);
		PlayerPrefs.Save ();
	}

	void Start () {
		// The reset can only run in the Windows editor; on other platforms Do_Rest is forced off.
		if(Application.platform != RuntimePlatform.WindowsEditor)
			Do_Rest = false;

		if (Do_Rest) 
		{
			Reset_Data ();
		}

		// Current_Track still holds its Inspector value here, since it is only read from
		// PlayerPrefs below, so that track is marked owned. Ball 1 is always marked owned.
		PlayerPrefs.SetInt ("IsPurchaseTrack_" + Current_Track, 1);
		PlayerPrefs.SetInt ("Ball_1_Status", 1);
		PlayerPrefs.Save ();

		Loading_Screen.SetActive (false);

		Selected_Ball = PlayerPrefs.GetInt ("Selected_Ball", 1);
		// Selected_Ball counts from 1, while Current_Ball is an index into Balls; a saved 3 shows
		// Balls[2].
		Current_Ball = Selected_Ball - 1;

		Current_Track = PlayerPrefs.GetInt ("Selected_Track", 0);
		Selected_Track = Current_Track;
		Set_Track ();

		if (PlayerPrefs.GetInt ("Purchase_All_Balls", 0) == 1) 
		{
			Lock.SetActive(false);
			Button_Unlock_All.SetActive(false);
			T_Current_Price.text = string.Empty;
		}

		Total_Credits = PlayerPrefs.GetInt ("Credits", 0);

		Show_Ball (Current_Ball);

		Ad.Show_Banner ();
	}

	void Update () {
		// Rewritten every frame, so any change to Total_Credits shows at once.
		T_You_Have.text = "You have " + Total_Credits + " Credits";
	}

	public void Unlock_All_Balls()
	{
		Lock.SetActive (false);
		Button_Unlock_All.SetActive (false);
		Button_Select.SetActive (true);
		Button_Purchase_ball.SetActive(false);

		T_Current_Price.text = string.Empty;

		// Status keys count from 1, so the loop runs from 1 to Balls.Count.
		for (int Count = 1; Count <= Balls.Count; Count++) 
		{
			PlayerPrefs.SetInt ("Ball_" + Count + "_Status", 1);
		}

		PlayerPrefs.SetInt("IsPurchaseTrack_1", 1);
		PlayerPrefs.SetInt("IsPurchaseTrack_2", 1);
		PlayerPrefs.SetInt("IsPurchaseTrack_3", 1);
		PlayerPrefs.SetInt("IsPurchaseTrack_4", 1);

		Set_Track();

		PlayerPrefs.Save ();
	}

	public void On_Click_Next()
	{
		Current_Ball++;

		if(Current_Ball == Balls.Count)
			Current_Ball = 0;

		Show_Ball (Current_Ball);
	}

	public void On_Click_Previous()
	{
		Current_Ball--;

		if(Current_Ball < 0)
			Current_Ball = Balls.Count-1;

		Show_Ball (Current_Ball);
	}

	void Show_Ball(int Ball_Num)
	{
		for (int Count = 0; Count < Balls.Count; Count++) 
		{
			if(Count == Ball_Num)
				Balls[Count].SetActive(true);
			else
				Balls[Count].SetActive(false);
		}

		// With the unlock-all flag set, every ball counts as owned, whatever its own status key
		// says.
		if (PlayerPrefs.GetInt ("Purchase_All_Balls", 0) == 1)
		{
			Lock.SetActive(false);

			if(Selected_Ball == Current_Ball + 1)
			{
				Button_Purchase_ball.SetActive(false);
				Button_Select.SetActive(false);
				T_Current_Price.text = "Selected";
			}
			else
			{
				Button_Purchase_ball.SetActive(false);
				Button_Select.SetActive(true);
				T_Current_Price.text = string.Empty;
			}
		}
		else
		{
			if (PlayerPrefs.GetInt ("Ball_" + (Ball_Num + 1) + "_Status", 0) == 1)
			{
				Lock.SetActive(false);
				if(Selected_Ball == Current_Ball + 1)
				{
					Button_Purchase_ball.SetActive(false);
					Button_Select.SetActive(false);
					T_Current_Price.text = "Selected";
				}
				else
				{
					Button_Purchase_ball.SetActive(false);
					Button_Select.SetActive(true);
					T_Current_Price.text = string.Empty;
				}
			}
			else
			{
				Lock.SetActive(true);
				Button_Select.SetActive(false);
				// Prices is indexed from 0, like Balls.
				T_Current_Price.text = Prices[Current_Ball] + " Credits to Unlock";
				Button_Purchase_ball.SetActive(true);
			}
		}
	}

	public void On_Click_Select()
	{
		// Doubles as the buy button. An owned ball is selected; otherwise the ball is bought if
		// affordable, and this method calls itself again, now taking the owned branch.
		if (PlayerPrefs.GetInt ("Ball_" + (Current_Ball + 1) + "_Status", 0) == 1)
		{
			Lock.SetActive(false);
			Selected_Ball = Current_Ball + 1;
			T_Current_Price.text = "Selected";
			PlayerPrefs.SetInt("Selected_Ball", Selected_Ball);
			PlayerPrefs.Save();
			Button_Select.SetActive(false);
		}
		else
		{
			// For example, 500 credits and a price of 300 leave 200, which is saved before the
			// ball is flagged as owned.
			if(Total_Credits >= Prices[Current_Ball])
			{
				Total_Credits -= Prices [Current_Ball];

				PlayerPrefs.SetInt("Credits", Total_Credits);
				PlayerPrefs.Save();

				GAV4.LogEvent(new EventHitBuilder().SetEventCategory("Game Money Purchase")
				              .SetEventAction("Ball " + (Current_Ball+1) + " Purchase"));

				PlayerPrefs.SetInt ("Ball_" + (Current_Ball + 1) + "_Status", 1);
				PlayerPrefs.Save();

				T_Current_Price.text = string.Empty;
				Lock.SetActive(false);
				Button_Purchase_ball.SetActive(false);
				Button_Select.SetActive(true);
				On_Click_Select();
			}
			else
			{
				Popup.SetActive (true);
			}
		}
	}

	public void On_Click_Purchase_All_Balls()
	{
		// The purchase goes through Unity_IAP; this method changes no store state itself.
		FindObjectOfType<Unity_IAP> ().BuyUnlockAll ();
	}

	public void On_Click_Main_Menu()
	{
		Ad.Hide_Banner ();
		Level_Request = false;
		// Level_Request is static, so its value survives the scene load; this button and Play
		// differ only in that flag.
		FindObjectOfType<Loading_Manager> ().Load_Level (1, 0.1f, false, false);
	}

	public void On_Click_Play()
	{
		Ad.Hide_Banner ();
		Level_Request = true;
		FindObjectOfType<Loading_Manager> ().Load_Level (1, 0.1f, false, false);
	}

	public void On_More_Games_Clicked(string EventName)
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		GAV4.LogEvent (new EventHitBuilder().SetEventCategory("More Games Click")
		               .SetEventAction(EventName));
	}

	public void Track_Next()
	{
		Current_Track ++;

		// Wraps past the last texture back to track 0.
		if(Current_Track >= T_Track.Count)
		{
			Current_Track = 0;
		}

		Set_Track ();
	}

	public void Track_Previous()
	{
		Current_Track --;

		if(Current_Track < 0)
		{
			Current_Track = T_Track.Count - 1;
		}

		Set_Track ();
	}

	public void Set_Track()
	{
		Track_Obj.material.mainTexture = T_Track [Current_Track];

		// Selected takes priority over owned. Track keys use Current_Track as it is, counting from
		// 0, unlike ball keys.
		if (Current_Track == Selected_Track)
		{
			Button_Track_Purchase.SetActive(false);
			Button_Track_Select.SetActive(false);
			Lock_Track.SetActive(false);
			T_Price_Track.text = "Selected";
		}
		else if(PlayerPrefs.GetInt("IsPurchaseTrack_" + Current_Track, 0) == 1)
		{
			Button_Track_Purchase.SetActive(false);
			Button_Track_Select.SetActive(true);
			Lock_Track.SetActive(false);
			T_Price_Track.text = string.Empty;
		}
		else 
		{
			Button_Track_Purchase.SetActive(true);
			Button_Track_Select.SetActive(false);
			Lock_Track.SetActive(true);
			T_Price_Track.text = price_Track + " Credits to unlock.";
		}
	}

	public void Purchase_Track()
	{
		if(Total_Credits >= price_Track)
		{
			Total_Credits -= price_Track;

			PlayerPrefs.SetInt("IsPurchaseTrack_" + Current_Track.ToString(),1);
			PlayerPrefs.SetInt ("Credits", Total_Credits);
			PlayerPrefs.Save ();

			// Select_Track already calls Set_Track, so this second call redraws the same state.
			Select_Track();
			Set_Track();

			// The event names the track counting from 1, so Current_Track 2 logs Track 3 Purchase.
			GAV4.LogEvent(new EventHitBuilder().SetEventCategory("Game Money Purchase")
			              .SetEventAction("Track " + (Current_Track+1).ToString() + " Purchase"));
		}
		else
		{
			Popup.SetActive (true);
		}
	}

	public void Select_Track()
	{
		Selected_Track = Current_Track;
		PlayerPrefs.SetInt ("Selected_Track", Selected_Track);
		PlayerPrefs.Save ();
		Set_Track();
	}
}
