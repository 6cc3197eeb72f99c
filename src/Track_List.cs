/*
 * Piece catalogue for Construct_Track: middle pieces, end pieces, the start piece, and an empty
 * prefab cloned as each track's parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class Track_List : MonoBehaviour {

    public List<GameObject> Track_Objs;
    public List<GameObject> End_Objss;
    public GameObject Start_Obj;

    public GameObject EmptyObject;
}
