/*
 * Counts videos watched in a level and sends Google Analytics events. One event reports a
 * walkthrough skip for the level. The other, sent half a second after OnCompleting, reports the
 * level with its video count. The level is read once at Start.
 */
using UnityEngine;

public class Extra_Tracking : MonoBehaviour {

	public GoogleAnalyticsV4 GAV4;

	public int Selected_Level;

	public int Video_Count;

	// Use this for initialization
	void Start () {
		Video_Count = 0;
		Selected_Level = PlayerPrefs.GetInt ("Selected_Level", 1);
	}
	
	public void Video_Count_Increase () {
		Video_Count += 1;
	}

	public void OnSkipping_Walkthrough()
	{
		GAV4.LogEvent (new EventHitBuilder ().SetEventCategory ("Walkthrough").SetEventAction ("Level " + Selected_Level + " Skip"));
	}

	public void OnCompleting()
	{
		Invoke ("Send_Counts_Now", 0.5f);
	}

	void Send_Counts_Now()
	{
		GAV4.LogEvent (new EventHitBuilder ().SetEventCategory ("Video Counts").SetEventAction ("Level " + Selected_Level + " - " + Video_Count));
	}

}
