/*
 * Update destroys the next collider in Objs each frame, one per frame, and logs once none are
 * left. Destroy_Component grabs any BoxCollider still in the scene, adds it to Objs and
 * deactivates its object. It then schedules itself again in 0.02 s until no collider is found.
 */
using UnityEngine;
using System.Collections.Generic;

public class Destroy_Objects : MonoBehaviour {

	public string Obj_Name;
	public BoxCollider Obj;

	public int L;

	public List<BoxCollider> Objs = new List<BoxCollider>();



	void Start () {
		L = 0;
	}
	void Update () {

		if (L < Objs.Count) {

			// The second argument lets DestroyImmediate remove asset components as well.
			DestroyImmediate (Objs [L], true);
			L += 1;
		}else{
			print ("All Components Destroyed");
		}
	}


	void Destroy_Component()
	{
		Obj = FindObjectOfType <BoxCollider>();

		if (Obj) {

			print ("Component is being added from : " + Obj.name);

			Objs.Add (Obj);
			// FindObjectOfType skips inactive objects, so deactivating this one lets the next call
			// find a different collider.
			Obj.gameObject.SetActive (false);

		}else{
			
			CancelInvoke ("Destroy_Component");
			print ("Object not found");
			this.enabled = false;
		}

		Invoke ("Destroy_Component", 0.02f);


	}


}
