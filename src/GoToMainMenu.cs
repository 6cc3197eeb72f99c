/*
 * Runs a splash fade. The image starts transparent, its target turns opaque at 0.02 s and back to
 * transparent at Duration + 1.5 s. At Duration + 4 s scene 1 loads through Loading_Manager, or in
 * test mode a message is only logged. For example, a Duration of 3 gives opaque at 0.02 s,
 * transparent at 4.5 s and load at 7 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoToMainMenu : MonoBehaviour {

	public Image Im;
	public float Speed;

	public float Duration;

	public Color Col_Trans;
	public Color Col_Opeq;

	Color Target_Color;

	public bool isTestMode;


	public bool Allow;

	void Start () {
		
		Invoke ("Set_Screen_Opeq", 0.02f);

		Invoke ("Set_Screen_Trans", Duration + 1.5f);
		Invoke ("Load_Now", Duration + 1.5f + 2.5f);

		Target_Color = Col_Trans;
		Im.color = Col_Trans;

	}
	void Update () {
	
		if (Allow) {
			
			// Lerping by Speed × deltaTime from the current colour closes a share of the gap each
			// frame, so the fade slows near the target and runs only while Allow is set.
			Im.color = Color.Lerp (Im.color, Target_Color, Speed * Time.deltaTime);
		}
	}

	void Set_Screen_Opeq()
	{
		Target_Color = Col_Opeq;
	}
	void Set_Screen_Trans()
	{
		Target_Color = Col_Trans;
	}

	void Load_Now()
	{
		Allow = false;

		if (!isTestMode) {

			// The colour is reset before the load starts.
			Im.color = Col_Trans;

			FindObjectOfType <Loading_Manager> ().Load_Level (1, 0.1f, false, false);

		}else{
			print ("Scene Will be loaded now");
		}
	}
}
