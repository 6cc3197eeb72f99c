/*
 * Stops any colliding object named exactly "Water" by making its Rigidbody kinematic and
 * gravity-free.
 */
using UnityEngine;

public class Water_Stable_Detector : MonoBehaviour
{
    void OnCollisionEnter(Collision C)
    {
        if(C.gameObject.name == "Water")
        {
            C.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            C.gameObject.GetComponent<Rigidbody>().useGravity = false;
        }
    }
}
