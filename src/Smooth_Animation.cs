using UnityEngine;

/// <summary>
/// Follow camera: keeps distance units behind the target's facing on the x-z plane and height above
/// it, damping yaw and height separately.
/// </summary>
public class Smooth_Animation : MonoBehaviour {

	public Transform target;
	public float distance=10f;
	
	public float height=5f;
	
	public float heightDamping=2f;
	public float rotationDamping=3f;

	void LateUpdate () {
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Forward rotated by the damped yaw, so the offset lags while the target turns.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		Vector3 v = transform.position;
		v.y = currentHeight;
		transform.position = v;
		
		// Always look at the target
		transform.LookAt (target);
	}
}
