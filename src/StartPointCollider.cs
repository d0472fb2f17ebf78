/*
 * Marks one side of the parent StartPoint: its flag is true while the player's root object stays
 * in this trigger and false once it leaves. The enum value is the array index, so Front writes
 * Directions[1].
 */
using UnityEngine;

public class StartPointCollider : MonoBehaviour {

    public StartPoint.directions  Directions;
    StartPoint startPoint;
    void Start()
    {
        startPoint = transform.GetComponentInParent<StartPoint>();
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.transform.root.tag == "Player")
        {
            startPoint.Directions[(int)Directions] = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.transform.root.tag == "Player")
        {
            startPoint.Directions[(int)Directions] = false;
        }
    }
}
