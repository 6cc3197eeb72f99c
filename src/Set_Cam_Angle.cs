/*
 * When a trigger tagged Points is entered, saves that trigger's yaw in Target_Euler and, for the
 * one named 0000, copies its whole rotation. Set_Default_Angle resets the local pitch to
 * Default_X.
 */
using UnityEngine;

public class Set_Cam_Angle : MonoBehaviour {
	Vector3 Target_Euler;
	float Speed = 100f;
	float Default_X = 25f;

	void Update () {
		Vector3 ve=transform.eulerAngles;
		transform.eulerAngles=ve;
	}

	public void Set_Default_Angle()
	{
		Vector3 v = transform.localEulerAngles;

		v.x = Default_X;
		transform.localEulerAngles = v;

		Target_Euler.x = Default_X;
	}

	void OnTriggerEnter(Collider C)
	{
		if(C.gameObject.tag == "Points")
		{
			print (C.gameObject.name);
			if(C.name == "0000")
				transform.eulerAngles = C.transform.eulerAngles;

			Target_Euler.y = C.transform.eulerAngles.y;
		}
	}
}
