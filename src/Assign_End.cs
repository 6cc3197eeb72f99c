/*
 * Points Ends[0] of the sibling My_Ends at the scene object named End, then removes itself.
 */
using UnityEngine;

[ExecuteInEditMode]

public class Assign_End : MonoBehaviour {

	void Update () {
		GetComponent <My_Ends> ().Ends [0] = GameObject.Find ("End").transform;
        DestroyImmediate (this);
	}

}
