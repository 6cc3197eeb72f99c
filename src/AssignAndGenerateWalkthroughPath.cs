/*
 * In edit mode, rebuilds a chain of path markers over the transforms in TrackObjs. Each rebuild
 * first destroys what the last one made. It then puts a parent above the first track object and
 * one child marker at each track object, then lifts the whole parent by PathHeight. Both prefabs
 * come from the Construct_Track component on the main camera. Start switches the component off and
 * Update switches it off again when it finishes, so each enable gives exactly one rebuild.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class AssignAndGenerateWalkthroughPath : MonoBehaviour {

	public List<Transform> TrackObjs;
	public List<GameObject> PathObjs;

	public int TrackNumber;

	private GameObject PrefabPath;
	private GameObject ObjPath;

	public bool RefreshPath;

	public float PathHeight = 2f;

	void Start () {

		this.enabled = false;
	}

	void ClearPath()
	{
		foreach (GameObject Obj in PathObjs) {
			// DestroyImmediate removes the objects at once, which edit-mode code needs because
			// Destroy is not allowed outside play mode.
			DestroyImmediate (Obj);
		}
		PathObjs.Clear ();
		
	}

	void Update () {

		PrefabPath = Camera.main.GetComponent<Construct_Track> ().PathParentPrefab;
		ObjPath = Camera.main.GetComponent<Construct_Track> ().PathObjPrefab;

		ClearPath ();

		// TrackObjs needs at least one entry. The parent starts 1.5 units above the first track
		// object.
		GameObject CurrentTrackPath = Instantiate (PrefabPath, new Vector3 (TrackObjs [0].position.x, TrackObjs [0].position.y + 1.5f, TrackObjs [0].position.z), Quaternion.identity) as GameObject;
		CurrentTrackPath.transform.SetParent (this.transform);
		CurrentTrackPath.name = "_WalkthroughPath_" + TrackNumber;
		PathObjs.Add (CurrentTrackPath);

		for (int i = 0; i < TrackObjs.Count; i++) {
			
			// Children sit at the track objects' world positions, so the lift at the end of Update
			// moves them all with the parent.
			GameObject CurrentPath = Instantiate (ObjPath, TrackObjs [i].position, Quaternion.identity) as GameObject;
			CurrentPath.transform.SetParent (CurrentTrackPath.transform);
			PathObjs.Add (CurrentPath);

			// Names are zero-padded to three digits so they sort in track order: 7 gives "007",
			// 12 gives "012" and 100 gives "100".
			if (i < 10) {
				CurrentPath.name = "00" + i;
			}else if (i < 100) {
				CurrentPath.name = "0" + i;
			}else{
				CurrentPath.name = i.ToString ();
			}
		}


		// SetParent kept the world pose, so this adds PathHeight to the parent's local y. With
		// this object unrotated and unscaled at the origin and the first track object at y 0, the
		// parent ends at world y 3.5.
		CurrentTrackPath.transform.localPosition = new Vector3 (CurrentTrackPath.transform.localPosition.x, CurrentTrackPath.transform.localPosition.y + PathHeight, CurrentTrackPath.transform.localPosition.z);

		this.enabled = false;
	}
}
