/*
 * Finds the scene's ramp holder on demand and hides every ramp at start. StartPoint later
 * activates CarRamps[n] and sends EndPoints[n] to ShowCamera, so the two arrays must line up by
 * index.
 */
using UnityEngine;

public class RampSelector : MonoBehaviour
{
    #region Singleton
    private static RampSelector _instance;
    public static RampSelector Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<RampSelector>();
            }
            return _instance;
        }
    }
    #endregion
    
    public GameObject[] CarRamps;
    public Transform[] EndPoints;

    void Start()
    {
        for (int i = 0; i < CarRamps.Length; i++)
            CarRamps[i].SetActive(false);
    }
}
