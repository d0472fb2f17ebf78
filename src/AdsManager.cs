/*
 * Keeps the player's coins in PlayerPrefs and handles the money side of play. It shows a video ad
 * on each status change unless NoAds is 1, grants rewards only when a rewarded video finishes,
 * checks a promo code through a native text dialog, and opens store links. Purchaser reads
 * productIds and calls AddCoins, and other scripts reach this class through Instance, which Awake
 * sets so that no search is needed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public enum ReachedPage { Menu, LevelComplete }
public enum RewardType { Coins500, CoinsPack, DoubleReward, Unlock }

[System.Serializable]
public class StoreProduct
{
    public string id;
    public int coins;
}

// Ads, rewards, rating, promo code and store products; lives for the whole run.
public class AdsManager : MonoBehaviour
{
    private static AdsManager _instance;
    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
            }
            return _instance;
        }
    }

    public float levelCompleteAdDelay = 1f;
    // Level 4 is in both lists: the rate popup wins.
    public List<int> rateLevels = new List<int> { 2, 4, 8 };
    public List<int> shareLevels = new List<int> { 3, 4, 6 };
    public string rateMessage = "Enjoying the game? Rate us!";
    public string shareMessage = "Share the game with friends!";
    public bool isPromoEnabled = true;
    public int promoCoins = 5000;
    public string promoCode = "FREECASH";
    // 0-5 coin packs, 6 no ads, 7 unlock all cars.
    public StoreProduct[] productIds = { P("coins_pack_1", 5000), P("coins_pack_2", 10000), P("coins_pack_3", 25000),
        P("coins_pack_4", 50000), P("coins_pack_5", 100000), P("coins_pack_6", 250000), P("no_ads", 0), P("unlock_all_cars", 0) };

    static StoreProduct P(string id, int coins) { return new StoreProduct { id = id, coins = coins }; }

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void AddCoins(int amount, bool showToast)
    {
        // The amount is added to the saved total, so 1200 + 500 gives 1700; a negative amount
        // lowers it.
        PlayerPrefs.SetInt(StaticVariables.GameCoins, PlayerPrefs.GetInt(StaticVariables.GameCoins) + amount);
        if (showToast)
            ShowToast(amount + " Coins Added");
    }

    public bool IsRated { get { return PlayerPrefs.GetInt("IsRated") == 1; } }

    public void RateGame()
    {
        // The game is marked rated before the store opens, whether or not a rating follows.
        PlayerPrefs.SetInt("IsRated", 1);
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public bool isPurchasedNoads()
    {
        return PlayerPrefs.GetInt("NoAds") == 1;
    }

    public void SetStatus(ReachedPage page)
    {
        if (!isPurchasedNoads())
            Advertisement.Show("video", null);
    }

    public void SetStatusWithDelay(ReachedPage page, float delay)
    {
        // This runs as a coroutine on this object, so the object must be active; the ad comes
        // after delay seconds.
        StartCoroutine(StatusAfter(page, delay));
    }

    IEnumerator StatusAfter(ReachedPage page, float delay)
    {
        yield return new WaitForSeconds(delay);
        SetStatus(page);
    }

    public void ShowRewardedVideo(RewardType type)
    {
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = result =>
        {
            // A skipped or failed video grants nothing.
            if (result != ShowResult.Finished)
                return;
            switch (type)
            {
                case RewardType.Coins500: AddCoins(500, true); break;
                case RewardType.CoinsPack: AddCoins(1000, true); break;
                case RewardType.DoubleReward: LevelCompletePanal.Instance.RewardSuccess(); break;
                // A PlayerCanvas must be in the scene when the video ends.
                case RewardType.Unlock: FindObjectOfType<PlayerCanvas>().WatchVideoSuccess(); break;
            }
        } });
    }

    public void ShowMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=examplestudio");
    }

    public void ShowToast(string text)
    {
        Debug.Log("Toast: " + text);
    }

    public void ShowDialogWithEdittext(string message, string ok, string cancel)
    {
        NativeDialog.Show(message, ok, cancel, code =>
        {
            // The match is exact and case-sensitive, so "freecash" is rejected.
            if (code == promoCode)
                AddCoins(promoCoins, true);
            else
                ShowToast("Invalid Promo Code");
        });
    }
}
