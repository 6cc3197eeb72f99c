using UnityEngine;

/// <summary>
/// One level's rules, on its track prefab: credits for a first completion and for a replay, and
/// the shots it allows (UI_Manager gives one more).
/// </summary>
public class Level_Details : MonoBehaviour {

	public int Full_Credits;
	public int Half_Credits;
	public int Max_Hits;
}
