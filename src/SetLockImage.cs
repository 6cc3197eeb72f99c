/*
 * Also runs in edit mode: an object named Image stores itself in Main_Menu_UI.Locks, at its
 * parent's numeric name minus one.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetLockImage : MonoBehaviour {

	public string Name;
	
	void Start () 
	{
		
	}
	
	void Update () {
		
		Name = name;

		if(name == "Image")
		{
			Camera.main.GetComponent<Main_Menu_UI>().Locks[int.Parse(transform.parent.gameObject.name) - 1] = gameObject;
		}
	}
}
