/*
 * On Awake, instantiates the track prefab for the saved level. The level is a 1-based index into
 * Tracks, so level 3 uses Tracks[2]. Its Track_Data hands LD to the UI_Manager and the spline S to
 * the SplineAnimator.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enable_Track : MonoBehaviour {

	public List<GameObject> Tracks;
	public int Selected_Track;

	public SplineAnimator SA;
	public UI_Manager UM;

	Transform T;

	void Awake () {

		Selected_Track = PlayerPrefs.GetInt ("Selected_Level", 1);

		// Levels up to 50 go under this object with the prefab's world pose copied as local pose.
		// Higher levels stay at the scene root at the prefab's own pose.
		if (Selected_Track <= 50) {

			T = Tracks [Selected_Track - 1].transform;

			GameObject Track = Instantiate (Tracks [Selected_Track - 1]) as GameObject;

			Track.transform.SetParent (this.transform);
			Track.transform.localPosition = T.position;
			Track.transform.localEulerAngles = T.eulerAngles;



			UM.LD = Track.GetComponent <Track_Data> ().LD;
			SA.spline = Track.GetComponent <Track_Data> ().S;


		}else{

			GameObject Track = Instantiate (Tracks[Selected_Track - 1]) as GameObject;

			UM.LD = Track.GetComponent <Track_Data> ().LD;
			SA.spline = Track.GetComponent <Track_Data> ().S;
		}


	}
}
