using UnityEngine;

/// <summary>
/// On the control object of the level: after the walkthrough, eases the main camera back to its
/// play pose under Cam_Parent, then begins play.
/// </summary>
public class Camera_Animation : MonoBehaviour {

	public float Speed = 3f;

	UI_Manager UM;

	Vector3 Play_Position;
	Quaternion Play_Rotation;
	bool Animating;

	void Start () {

		UM = GetComponent<UI_Manager> ();

		// The pose the scene gives the camera under Cam_Parent is the one play begins in.
		Play_Position = Camera.main.transform.localPosition;
		Play_Rotation = Camera.main.transform.localRotation;
	}

	public void Start_Animation()
	{
		Camera.main.transform.SetParent (UM.Cam_Parent);
		Animating = true;
	}

	void Update () {

		if (Animating) {

			Transform Cam = Camera.main.transform;

			Cam.localPosition = Vector3.Lerp (Cam.localPosition, Play_Position, Speed * Time.deltaTime);
			Cam.localRotation = Quaternion.Lerp (Cam.localRotation, Play_Rotation, Speed * Time.deltaTime);

			if (Vector3.Distance (Cam.localPosition, Play_Position) < 0.05f) {
				Cam.localPosition = Play_Position;
				Cam.localRotation = Play_Rotation;
				Animating = false;
				Disable_Animations ();
			}
		}
	}

	/// <summary>
	/// Begins play: the in-game panel, the gizmos, the aim and the shot.
	/// </summary>
	public void Disable_Animations()
	{
		UM.Panel_In_Game_UI.SetActive (true);
		gameObject.SendMessage ("Enable_Gizmos");
		gameObject.SendMessage ("Enable_Camera_Rotation");
		GetComponent<Input_Control> ().enabled = true;
	}
}
