/*
 * Moves this object forward along its own z axis and casts a ray straight down each frame. The
 * first hit records Start_Point on the chosen world axis and drops a marker. Every later hit moves
 * End_Point along. The first miss after any hit ends the scan: the midpoint is computed and saved
 * in PlayerPrefs under the axis letter plus this object's name, and markers are dropped at the
 * last hit and at the midpoint. Misses before any hit just keep it moving.
 */
using UnityEngine;

public class Center_Point_Scanner : MonoBehaviour {

	public float Speed;
	public bool Start_Scaning;
	public bool Edge_Started;
	/// <summary>
	/// H is kept between frames so the end-of-scan branch can still use the last hit point.
	/// </summary>
	RaycastHit H;

	public bool Scan_Completed;

	public enum Axis {X,Y,Z}
	public Axis Global_Axis;

	public float Start_Point;
	public float End_Point;
	public float Center_Point;

	public GameObject Prefab_Obj;

	void Update () {

		if (Start_Scaning == true) {

			// Translate without a space argument moves along the local z axis.
			transform.Translate (0f, 0f, Speed * Time.deltaTime);

			if (Physics.Raycast (transform.position, Vector3.down, out RaycastHit Hit)) {

				H = Hit;

				if (Edge_Started == false) {

					Edge_Started = true;
					
					if(Global_Axis == Axis.X){

						Start_Point = H.point.x;
					}else if(Global_Axis == Axis.Y){

						Start_Point = H.point.y;
					}else if(Global_Axis == Axis.Z){

						Start_Point = H.point.z;
					}

					Instantiate (Prefab_Obj, H.point, Quaternion.identity);
				}

				if (Global_Axis == Axis.X) {

					End_Point = H.point.x;
				}else if(Global_Axis == Axis.Y){

					End_Point = H.point.y;
				}else if(Global_Axis == Axis.Z){

					End_Point = H.point.z;
				}
			
			
			}else{
				

				// The first miss after hits ends the scan. H holds the last hit (a miss leaves it
				// as it was), so markers go at the final edge.
				if (Edge_Started == true) {

					Instantiate (Prefab_Obj, H.point, Quaternion.identity);


					Scan_Completed = true;
					Edge_Started = false;

					Start_Scaning = false;

					// Midpoint of the scanned span. For example, a start of 2 and an end of 8
					// gives 2 + 3 = 5.
					Center_Point = Start_Point + ((End_Point - Start_Point) / 2);


					if (Global_Axis == Axis.X) {
						// Set_My_Position reads back this same key to place an object.
						PlayerPrefs.SetFloat ("X_" + this.name, Center_Point);
						PlayerPrefs.Save ();

						Instantiate (Prefab_Obj, new Vector3(Center_Point, H.point.y, H.point.z), Quaternion.identity);

					}else if(Global_Axis == Axis.Y){
						PlayerPrefs.SetFloat ("Y_" + this.name, Center_Point);
						PlayerPrefs.Save ();

						Instantiate (Prefab_Obj, new Vector3(H.point.x, Center_Point, H.point.z), Quaternion.identity);

					}else if(Global_Axis == Axis.Z){
						PlayerPrefs.SetFloat ("Z_" + this.name, Center_Point);
						PlayerPrefs.Save ();

						Instantiate (Prefab_Obj, new Vector3(H.point.x, H.point.y, Center_Point), Quaternion.identity);
					}


				}
			}

		}
	}
}
