/*
 * When the ball enters, turns on replay storing in the Cam_UI Input_Control, then deactivates this
 * trigger so it fires once.
 */
using UnityEngine;

public class Start_Replay_Trigger : MonoBehaviour {

	void OnTriggerEnter(Collider C)
	{
		if(C.tag == "ball")
		{
			GameObject.FindWithTag("Cam_UI").GetComponent<Input_Control>().AllowStoringReplay = true;
			gameObject.SetActive(false);
		}
	}
}
