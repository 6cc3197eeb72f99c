/*
 * A finish trigger. When a collider tagged ball enters, it marks the level complete on the Cam_UI
 * object's Input_Control, opens the completion panel and disables input. It then plays its own
 * sound, schedules the applause one second later and deactivates its own object.
 */
using UnityEngine;

public class End_Trigger : MonoBehaviour {

	public GameObject Audio_Applause;
	AudioSource Sound_App;

	void Start () {
		
		// Applause plays from a separate object at the origin, created once at Start.
		GameObject Audio = Instantiate (Audio_Applause, Vector3.zero, Quaternion.identity) as GameObject;
		Sound_App = Audio.GetComponent <AudioSource> ();

	}

	void OnTriggerEnter (Collider C) {

		if (C.gameObject.tag == "ball") {

			GameObject CamM = GameObject.FindWithTag ("Cam_UI");

            CamM.GetComponent<Input_Control>().IsCompleted = true;
            CamM.GetComponent<UI_Manager> ().Open_Panel_Level_Completed ();
			CamM.GetComponent <Input_Control> ().enabled = false;

			GetComponent <AudioSource> ().Play ();
			Invoke ("Play_Applause", 1f);

			this.gameObject.SetActive (false);


		}
		
	}

	void Play_Applause()
	{
		Sound_App.Play ();

	}
}
