/*
 * In edit and play mode, while Set_Mat is ticked, every frame gives Mat to each MeshRenderer on
 * this object and its children.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Assign_Materials : MonoBehaviour {

	public MeshRenderer[] Objs;

	public bool Set_Mat;
	public Material Mat;

	// Update is called once per frame
	void Update () {

		if (Set_Mat == true) {
			Objs = GetComponentsInChildren <MeshRenderer>();
			
			foreach (MeshRenderer MR in Objs) {
				MR.material = Mat;
			}
		}
	}
}
