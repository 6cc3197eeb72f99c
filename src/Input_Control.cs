using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the control object of the level: the player's shot, and what follows the last one.
/// </summary>
public class Input_Control : MonoBehaviour {

	public Rigidbody Ball;
	public Slider Power_Slider;

	// Seconds the ball has after the last shot to reach the hole.
	public float Time_To_Hole = 3f;

	[HideInInspector] public bool IsCompleted;
	[HideInInspector] public bool AllowStoringReplay;
	[HideInInspector] public bool ContinueAfterFail;

	bool Level_Failed;

	UI_Manager UM;

	// Awake, as the component starts disabled until play begins.
	void Awake () {

		UM = GetComponent<UI_Manager> ();
	}

	void Update () {

		// Set by Start_Replay_Trigger; recording starts once.
		if (AllowStoringReplay) {
			AllowStoringReplay = false;
			Camera.main.GetComponent<Replay_System> ().Start_Recording_Replay ();
		}
	}

	//Set as OnClick() Event for the shoot button
	public void Hit_Ball()
	{
		// Once the shots run out, play goes on only after a continue.
		if (IsCompleted || (Level_Failed && !ContinueAfterFail) || UM.Shots_Left <= 0) {
			return;
		}

		Ball.AddForce (GameObject.FindWithTag ("Ball_Follow").transform.forward * Power_Slider.value);
		UM.Shots_Left -= 1;

		if (UM.Shots_Left == 0) {
			Level_Failed = true;
			ContinueAfterFail = false;
			Invoke ("Check_Level_Failed", Time_To_Hole);
		}
	}

	void Check_Level_Failed()
	{
		// The ball may have reached the hole meanwhile.
		if (!IsCompleted) {
			UM.Open_Panel_Level_Failed ();
		}
	}
}
