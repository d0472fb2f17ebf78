/*
 * Shared static settings and the PlayerPrefs key names used across scenes. The vehicle arrays are
 * parallel and zero-based, so index n refers to the same vehicle in costs, unlock keys, video keys
 * and video counts. ReturnThemeNo and ReturnRampNo each advance a counter stored in PlayerPrefs
 * and wrap it, so the choice carries over between launches.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class StaticVariables : MonoBehaviour {
    public static int CurrentLevel = 1;
    public static string GameCoins = "GameCoins";
    public static string LevelCount = "LevelCount";
    public static string PlayedCount = "PlayedCount";
    public static string SoundStatus = "SoundStatus";
    /// <summary>
    /// Set by callers just before they load SceneNames.Loading.
    /// </summary>
    public static string NextSceneToLoad = SceneNames.Menu;
    public static string ThemeCount = "ThemeCount";
    public static string RampCount = "RampCount";
    public static string HelpPage = "HelpPage";
    public static int MaximumLevels = 15;
    public static int[] VideoCounts = new int[] { 0, 1, 2, 3, 4, 5, 9, 13, 17, 21, 25, 29, 33 };
    public static string[] VideoKeys = new string[] { "v1", "v2", "v3", "v4", "v5", "v6", "v7", "v8", "v9", "v10", "v11","v12" };
    public static int[] VehicleCosts = new int[] {0, 1000, 2000, 3000, 4000, 5000, 10000, 25000, 50000, 75000, 100000, 125000 };
    public static string[] VehicleUnlockSystem = new string[] { "Vehicle1", "Vehicle2", "Vehicle3", "Vehicle4", "Vehicle5", "Vehicle6", "Vehicle7", "Vehicle8","Vehicle9","Vehicle10","Vehicle11","Vehicle12" };
    /// <summary>
    /// One-based vehicle number written by PlayerCanvas.SelectVehicle and read by
    /// StartPoint.SetPosition.
    /// </summary>
    public static int SelectedVehicle = 1;
    public static int DiscountCount = 0;
    public static bool LevelFailOrLevelComplete = false;
    static int _themeCount = 0;
    public static bool LoadSameTheme = true;
    static int _rampCount = 0;

    public static bool IsAllVehiclesUnlocked()
    {
        int unlockedCount = 0;
        for (int i = 0; i < VehicleUnlockSystem.Length; i++)
        {
            // A key never written reads 0, so such a vehicle counts as locked.
            if (PlayerPrefs.GetInt(VehicleUnlockSystem[i]) == 1)
            {
                unlockedCount++;
            }
        }
        if (unlockedCount >= VehicleUnlockSystem.Length) { return true; }
        else { return false; }
    }

    public static int ReturnThemeNo()
    {
        _themeCount = PlayerPrefs.GetInt(ThemeCount);
        // The first call stores and returns 0; later calls return 1, then 2, then wrap to 0.
        if (!PlayerPrefs.HasKey(ThemeCount))
        {
            PlayerPrefs.SetInt(ThemeCount, 0);
        }
        else if (_themeCount >= 2)
        {
            _themeCount = 0;
        }
        else
        {
            _themeCount++;
        }
        PlayerPrefs.SetInt(ThemeCount, _themeCount);
        return _themeCount;
    }
    public static int ReturnRampNo()
    {
        _rampCount = PlayerPrefs.GetInt(RampCount);
        if (!PlayerPrefs.HasKey(RampCount))
        {
            PlayerPrefs.SetInt(RampCount, 0);
        }
        else if (_rampCount >= RampSelector.Instance.CarRamps.Length - 1)
        {
            _rampCount = 0;
        }
        else
        {
            _rampCount++;
        }
        PlayerPrefs.SetInt(RampCount, _rampCount);
        return _rampCount;
    }

    public static void UnlockAllCars()
    {
        for (int i = 0; i < VehicleUnlockSystem.Length; i++)
        {
            PlayerPrefs.SetInt(VehicleUnlockSystem[i], 1);
        }
    }

    public static bool CheckSoundStatus()
    {
        // A missing key reads 0, so this is false until SoundController.Start writes the default
        // of 1.
        if (PlayerPrefs.GetInt(SoundStatus) == 1)
            return true;
        else return false;
    }
}
