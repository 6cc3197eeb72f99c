using UnityEngine;

/// <summary>
/// On the camera rig: keeps it on the ball every frame.
/// </summary>
public class Ball_Follow : MonoBehaviour {

	public Transform Ball;

	void LateUpdate () {

		transform.position = Ball.position;
	}
}
