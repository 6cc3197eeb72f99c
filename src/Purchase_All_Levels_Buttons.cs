/*
 * Once the saved Levels_Played count reaches 75, Start hides every object in All_Levels. The
 * unlock method only forwards to Main_Menu_UI on the same GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class Purchase_All_Levels_Buttons : MonoBehaviour {

	public List<GameObject> All_Levels = new List<GameObject>();

	void Start()
	{
		if(PlayerPrefs.GetInt("Levels_Played", 0) >= 75)
		{
			Disable_All_Levels_Buttons();
		}
	}
	
	public void Disable_All_Levels_Buttons()
	{
		for (int Count = 0; Count < All_Levels.Count; Count++) 
		{
			All_Levels[Count].SetActive(false);
		}
	}
	
	public void Unlock_All_Level_Buttons()
	{
		GetComponent<Main_Menu_UI>().Check_Levels_Purchased();		
	}

}
