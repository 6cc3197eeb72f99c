/*
 * In edit and play mode, ticking Set_Position moves this object to the point saved by the scanners
 * under X_, Y_ and Z_ plus its name. A missing key reads as 0. The flag is then cleared and the
 * component switches itself off.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Set_My_Position : MonoBehaviour {

	public bool Set_Position;

	void Update () {
	
		if (Set_Position) {

			this.transform.position = new Vector3 (PlayerPrefs.GetFloat ("X_" + this.name), PlayerPrefs.GetFloat ("Y_" + this.name), PlayerPrefs.GetFloat ("Z_" + this.name));

			print (this.name + " Position Set!!");

			Set_Position = false;
			this.enabled = false;
		}

	}
}
