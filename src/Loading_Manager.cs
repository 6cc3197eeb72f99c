using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Kept from the splash scene on; loads a scene by build index after a delay.
/// </summary>
public class Loading_Manager : MonoBehaviour {

	int Scene_To_Load;

	/// <summary>
	/// Same_Level is set when a level is played again, From_Level when a level is left.
	/// </summary>
	public void Load_Level (int Scene_Index, float Delay, bool Same_Level, bool From_Level)
	{
		Scene_To_Load = Scene_Index;
		Invoke ("Load_Now", Delay);
	}

	void Load_Now ()
	{
		SceneManager.LoadScene (Scene_To_Load);
	}
}
