using UnityEngine;

/// <summary>
/// On the menu's main camera: the level locks and the level buttons.
/// </summary>
public class Main_Menu_UI : MonoBehaviour {

	// Filled by SetLockImage: Locks[0] covers level 1.
	public GameObject[] Locks = new GameObject[75];

	void Start () {

		// The locks are filled by SetLockImage in its first Update, so they are checked after it.
		Invoke ("Check_Levels_Purchased", 0f);

		// Play in the store asks for the selected level.
		if (Store_Script.Level_Request) {
			Store_Script.Level_Request = false;
			On_Click_Level (PlayerPrefs.GetInt ("Selected_Level", 1));
		}
	}

	/// <summary>
	/// A level is open up to one past the levels played; the others show their lock.
	/// </summary>
	public void Check_Levels_Purchased()
	{
		int Open_Levels = PlayerPrefs.GetInt ("Levels_Played", 0) + 1;

		for (int Count = 0; Count < Locks.Length; Count++) {
			Locks [Count].SetActive (Count + 1 > Open_Levels);
		}
	}

	//Set as OnClick() Event for each level button
	public void On_Click_Level (int Level)
	{
		PlayerPrefs.SetInt ("Selected_Level", Level);
		PlayerPrefs.Save ();

		FindObjectOfType<Loading_Manager> ().Load_Level (3, 0.1f, false, false);
	}
}
