/*
 * From its Start on, keeps this object alive across scene loads.
 */
using UnityEngine;

public class DontDestroy_OnLOad : MonoBehaviour {
	
	void Start () {
        DontDestroyOnLoad(this.gameObject);
	}


}
