/*
 * Holds a track piece's attachment points; Construct_Track places the next piece at Ends[0].
 */
using UnityEngine;
using System.Collections.Generic;

public class My_Ends : MonoBehaviour {
	
    public List<Transform> Ends;  
}
