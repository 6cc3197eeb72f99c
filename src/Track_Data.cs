/*
 * A component with no behaviour that holds a Level_Details and a Spline reference for a track.
 */
using UnityEngine;

public class Track_Data : MonoBehaviour {

	public Level_Details LD;
	public Spline S;
}
