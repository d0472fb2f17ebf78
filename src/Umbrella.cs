/*
 * Releases the object's Rigidbody from kinematic mode on its first collision, so physics moves it
 * from then on.
 */
using UnityEngine;

public class Umbrella : MonoBehaviour {
	

    void OnCollisionEnter(Collision collision)
    {
        GetComponent<Rigidbody>().isKinematic = false;
    }
}
