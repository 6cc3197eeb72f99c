/*
 * In edit and play mode, lowers this object's local y by 0.001 once, logs it and switches itself
 * off, so each enable nudges it once more.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Downward_Skywalk : MonoBehaviour {

	void Update () {

		this.transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y - 0.001f, transform.localPosition.z);

		print ("Position set for " + transform.name);

		this.enabled = false;
	}
}
