/*
 * On Start, shows the exit button only if the static isVisited has been set; being static, it
 * keeps its value across scene loads.
 */
using UnityEngine;

public class Detect_Exit_Button : MonoBehaviour {

	public GameObject ExitButton;

	public static bool isVisited = false;
	void Start () {
		if (isVisited == false) {
			ExitButton.SetActive (false);
		}else{
			ExitButton.SetActive (true);
		}
	}
}
