/*
 * In edit mode, Update builds one track from the pieces in TL. It makes a new parent at the origin
 * named Track_ plus Track_Number, then adds a start piece, random middle pieces and a random end
 * piece. Each piece is placed at the previous piece's Ends[0] and named with a running count.
 * Set_End_Object disables the component, so each enable builds once. When NextTrack is set, the
 * number goes up and the old parent is hidden and kept. Otherwise the old parent, which has the
 * same name, is destroyed and rebuilt. AssignAndGenerateWalkthroughPath reads the two path prefabs
 * from here.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class Construct_Track : MonoBehaviour {
	
    public Track_List TL;

    public bool NextTrack;
	public int Max_Objs;

	public GameObject PathParentPrefab;
	public GameObject PathObjPrefab;

    [Header("Will be used at runt time")]
    public int Track_Number;
    public int Total_Tracks;
    public int Total_Ends;
    public Transform Current_Parent;
    public Transform Track_Parent;

    public int Current_Track_Number;

    public List<Transform> Current_Track_Objs = new List<Transform>();

    void Clear_All_Tracks()
    {
        if (NextTrack){ 
			Track_Number += 1; 
			if (Track_Parent) Track_Parent.gameObject.SetActive (false);
		}

        Current_Track_Number = 0;

        if (Track_Parent)
        {
            // With NextTrack the number has already been raised, so the names differ and the
            // hidden track survives.
            if (Track_Parent.name == "Track_" + Track_Number)
            {
                DestroyImmediate(Track_Parent.gameObject);
            }
        }
     
        Current_Track_Objs.Clear();
    }

    void Set_Track_Parent()
    {
        Total_Tracks = TL.Track_Objs.Count;
        Total_Ends = TL.End_Objss.Count;

        // The parent is instantiated at the origin.
        GameObject C = Instantiate(TL.EmptyObject, Vector3.zero, Quaternion.identity) as GameObject;
        Track_Parent = C.transform;
        Track_Parent.name = "Track_" + Track_Number;
    }

    void Set_Start_Object()
    {
        Current_Track_Number += 1;

        GameObject Obj = Instantiate(TL.Start_Obj, Track_Parent.position, Track_Parent.rotation) as GameObject;
        Obj.transform.SetParent(Track_Parent);

        Obj.name = Current_Track_Number + "_" + TL.Start_Obj.name;
        Current_Track_Objs.Add(Obj.transform);

        // Ends[0] of each piece is where the next piece attaches.
        Current_Parent = Obj.GetComponent<My_Ends>().Ends[0];
    }

    void Set_End_Object()
    {
        Current_Track_Number += 1;

        // Random.Range with ints excludes the upper bound, so any index of End_Objss can be drawn.
        int End_Value = Random.Range(0, Total_Ends);

        GameObject Obj = Instantiate(TL.End_Objss[End_Value], Current_Parent.position, Current_Parent.rotation) as GameObject;
        Obj.transform.SetParent(Track_Parent);

        Obj.name = Current_Track_Number + "_" + TL.End_Objss[End_Value].name;
        Current_Track_Objs.Add(Obj.transform);

        Current_Parent = Obj.GetComponent<My_Ends>().Ends[0];

		// Turning off here ends the Update cycle after one full track, and NextTrack is cleared
		// for the next enable.
		this.enabled = false;
        NextTrack = false;
    }

    void Generate_Other_Objects()
    {
        Current_Track_Number += 1;

        int Value = Random.Range(0, Total_Tracks);

        GameObject Obj = Instantiate(TL.Track_Objs[Value], Current_Parent.position, Current_Parent.rotation) as GameObject;
        Obj.transform.SetParent(Track_Parent);

        Obj.name = Current_Track_Number + "_" + TL.Track_Objs[Value].name;
        Current_Track_Objs.Add(Obj.transform);

        Current_Parent = Obj.GetComponent<My_Ends>().Ends[0];

        // The start piece is number 1. With Max_Objs 5, middle pieces are 2, 3 and 4; at 4 the
        // test fails and the end piece becomes 5. At least one middle piece is always made, so
        // Max_Objs of 2 or less still gives 3 pieces.
        if (Current_Track_Number < Max_Objs - 1)
        {
            Generate_Other_Objects();
        }else{
            Set_End_Object();
        }
       
    }

    void Update()
    {
        Clear_All_Tracks();
        Set_Track_Parent();
        Set_Start_Object();
        Generate_Other_Objects();
    }
	
}
