/*
 * Sets up the player's ball at the start of a level. It finds the startposition object, loads
 * seven ball meshes from Resources, and picks a mesh and texture from the saved Selected_Ball. It
 * then places the ball and Ball_Follower at the start pose.
 */
using UnityEngine;
using System.Collections.Generic;

public class Start_Game : MonoBehaviour {

	public List<Mesh> Ball_Meshes = new List<Mesh>();
	public GameObject Ball;
	public Transform Start_Pos;
	public Transform Ball_Follower;

	public List<Texture> T_Balls;

	void Start () {

		Start_Pos = GameObject.Find ("startposition").transform;
		print (Start_Pos);

		// Unparents the ball, so the world position set below is not tied to any former parent.
		Ball.transform.SetParent (null);

		Ball_Meshes = new List<Mesh>();
		
		for (int Count = 1; Count <= 7; Count++) 
		{
			// Each Resources prefab Ball_1 to Ball_7 needs a MeshFilter; if a prefab is missing,
			// Temp is null.
			GameObject Temp = Resources.Load("Ball_" + Count) as GameObject;
			Ball_Meshes.Add(Temp.GetComponent<MeshFilter>().sharedMesh);
		}

		int selectedball = PlayerPrefs.GetInt ("Selected_Ball", 1);

		int selectedmeshindex = 0;
		int selectedtextureindex = 0;

		// Selected_Ball values 1 to 28 map to seven meshes times four textures. For example, 10
		// gives mesh index 2 and texture 1. Values outside that range fall back to mesh 0 and
		// texture 0.
		if(selectedball >= 1 && selectedball <=7)
		{
			selectedmeshindex = selectedball - 1;
			selectedtextureindex = 0;		
		}
		else if(selectedball >= 8 && selectedball <=14)
		{
			selectedmeshindex = selectedball - 7 - 1;
			selectedtextureindex = 1;
		}
		else if(selectedball >= 15 && selectedball <=21)
		{
			selectedmeshindex = selectedball - 14 - 1;
			selectedtextureindex = 2;
		}
		else if(selectedball >= 22 && selectedball <=28)
		{
			selectedmeshindex = selectedball - 21 - 1;
			selectedtextureindex = 3;
		}

		Ball.GetComponent<MeshFilter> ().mesh = Ball_Meshes[selectedmeshindex];
		Ball.GetComponent<Renderer> ().material.mainTexture = T_Balls [selectedtextureindex];

		Ball.transform.position = Start_Pos.position;
		Ball.transform.eulerAngles = Start_Pos.eulerAngles;
		Ball_Follower.eulerAngles = Start_Pos.eulerAngles;
	}
}
