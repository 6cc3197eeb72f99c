using UnityEngine;

/// <summary>
/// On the camera rig: the aim. While enabled, the horizontal input turns the rig about y.
/// </summary>
public class Camera_Rotation : MonoBehaviour {

	public float Speed = 90f;

	void Update () {

		transform.Rotate (0f, Input.GetAxis ("Horizontal") * Speed * Time.deltaTime, 0f);
	}
}
