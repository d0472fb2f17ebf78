/*
 * Holds the gameplay scene's cars, camera and stunt state for other scripts to read through
 * Instance. Instance finds the first GamePlayManager on demand and caches it.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    private static GamePlayManager _instance;
    public static GamePlayManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GamePlayManager>();
            }
            return _instance;
        }
    }

    // Indexed by vehicle index (SelectedVehicle - 1).
    public GameObject[] PlayerCars;
    public GameObject[] DummyCars;
    public GameObject Rcc_Camera;
    public int NoOfCarsDestroyed;
    public int RewardAmount = 200;
    public bool StuntCompleted;
}
