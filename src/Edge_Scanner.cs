/*
 * While Start_Scaning is set, moves this object along its own z axis and casts a ray down each
 * frame. The first hit saves the hit point in PlayerPrefs as X_, Y_ and Z_ plus the current Obj
 * entry's name, stops scanning and moves to the next entry. Scanning must be switched on again for
 * each entry, and after the last one the component switches itself off. Set_My_Position reads
 * these keys.
 */
using UnityEngine;
using System.Collections.Generic;

public class Edge_Scanner : MonoBehaviour {

	public float Speed;
	public List<Transform> Obj;

	public bool Start_Scaning;
	public bool Found_Edge;

	RaycastHit H;

	public int Current_Obj;

	void Update () {

		if (Start_Scaning == true) {

			transform.Translate (0f, 0f, Speed * Time.deltaTime);

			if (Found_Edge != true) {

				if (Physics.Raycast (transform.position, Vector3.down, out H)) {
					
					print ("Found the edge. Object Position Saved");
					Found_Edge = true;

					PlayerPrefs.SetFloat ("X_" + Obj [Current_Obj].name, H.point.x);
					PlayerPrefs.SetFloat ("Y_" + Obj [Current_Obj].name, H.point.y);
					PlayerPrefs.SetFloat ("Z_" + Obj [Current_Obj].name, H.point.z);

					Start_Scaning = false;

					Current_Obj += 1;
					// Cleared straight away so the next scan can record its own hit.
					Found_Edge = false;

					if (Current_Obj == Obj.Count) {
						print ("All objects positions are saved for current set");

						this.enabled = false;
					}
				}
			
			}

		}
	}
}
