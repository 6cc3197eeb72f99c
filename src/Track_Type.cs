/*
 * Start and Update are empty, so it does nothing when it runs.
 */
using UnityEngine;

public class Track_Type : MonoBehaviour {


	void Start () {
	
	}
	void Update () {
	
	}
}
