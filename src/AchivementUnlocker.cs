/*
 * Reports full progress for each achievement whose car is unlocked, and only while the player is
 * signed in. Entry i of achievementIds pairs with the PlayerPrefs key VehicleUnlockSystem[i],
 * where a value of 1 means the car is unlocked. Instance finds the first AchivementUnlocker on
 * demand and caches it.
 */
using UnityEngine;

public class AchivementUnlocker : MonoBehaviour
{
    private static AchivementUnlocker _instance;
    public static AchivementUnlocker Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AchivementUnlocker>();
            }
            return _instance;
        }
    }

    // One per StaticVariables.VehicleUnlockSystem entry.
    public string[] achievementIds = { "ach_car_1", "ach_car_2", "ach_car_3", "ach_car_4", "ach_car_5", "ach_car_6",
        "ach_car_7", "ach_car_8", "ach_car_9", "ach_car_10", "ach_car_11", "ach_car_12" };

    public void CheckAchivement()
    {
        if (!PlayGameServicesHandler.Instance.IsSignedIn())
            return;
        for (int i = 0; i < achievementIds.Length; i++)
        {
            if (PlayerPrefs.GetInt(StaticVariables.VehicleUnlockSystem[i]) == 1)
                Social.ReportProgress(achievementIds[i], 100.0, ok => { });
        }
    }
}
