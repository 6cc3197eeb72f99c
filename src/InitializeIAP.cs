/*
 * Its Start is empty, so it has no effect when it runs.
 */
using UnityEngine;

public class InitializeIAP : MonoBehaviour {
    void Start () {
	}
}
