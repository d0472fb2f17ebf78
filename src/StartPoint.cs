/*
 * Starts the ramp run once the player car has touched all four sides of this start area, as
 * reported by child StartPointCollider triggers into Directions. It then picks the next ramp from
 * StaticVariables.ReturnRampNo and starts the ShowCamera flyover to that ramp's end point. Finally
 * it shows the ramp, moves the car onto this point and disables itself.
 */
using UnityEngine;

public class StartPoint : MonoBehaviour
{

    /// <summary>
    /// Indexed by the directions enum, so it needs at least five entries.
    /// </summary>
    public bool[] Directions;
    bool Triggered;
    int rampCount;
    public enum directions
    {
        None,
        Front,
        Back,
        Right,
        Left
    }
    void Update()
    {
        // Fires once, when the front, back, right and left flags are set and None is not.
        if (!Directions[(int)directions.None] && Directions[(int)directions.Front] && Directions[(int)directions.Back] && Directions[(int)directions.Right] && Directions[(int)directions.Left] && !Triggered)
        {
            rampCount = StaticVariables.ReturnRampNo();
            Triggered = true;
            ShowCamera.Instance.Sequence(RampSelector.Instance.EndPoints[rampCount]);
            RampSelector.Instance.CarRamps[rampCount].SetActive(true);
            SetPosition();
            gameObject.SetActive(false);
        }
    }

    public void SetPosition()
    {
        // SelectedVehicle is one-based: a value of 3 picks PlayerCars[2].
        GameObject CurrentPlayerCar = GamePlayManager.Instance.PlayerCars[StaticVariables.SelectedVehicle - 1];
        CurrentPlayerCar.GetComponent<Rigidbody>().isKinematic = true;
        // The car is placed 2 units above this point and takes its rotation.
        CurrentPlayerCar.transform.position = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z);
        CurrentPlayerCar.transform.rotation = transform.rotation;
        CurrentPlayerCar.GetComponent<Rigidbody>().isKinematic = false;
    }
}
