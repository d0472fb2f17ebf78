/*
 * Drives the vehicle-selection screen. A vehicle at CurrentVehicle is unlocked in one of three
 * ways: by spending coins, by counting rewarded videos, or by a social share followed by a timed
 * unlock. Each path writes 1 under that vehicle's VehicleUnlockSystem key in PlayerPrefs. Start
 * hides the start and per-vehicle unlock buttons, and shows the unlock-all button only while some
 * vehicle is still locked. SelectVehicle latches CarSelected, after which the shop, free-cash and
 * home actions are ignored.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
public class PlayerCanvas : MonoBehaviour
{
    public GameObject FshareButton, WhatsappShareButton, TwitterShareButton, InstagramButton, WatchVideoButton, BuyButton, StartButton, Strip, ShopPage, FreeCashPage, UnlockButton;
    public Text LoadingText, VideoText, BuyCostText, CoinsText;
    /// <summary>
    /// Zero-based index into the per-vehicle arrays of StaticVariables and GamePlayManager.
    /// </summary>
    public int CurrentVehicle = 1;
    private bool CarSelected;
    string[] LoadingTexts = new string[] { "Please wait! Car is Getting Ready...", "Please wait! Installing Engine...", "Please wait! Filling Fuel...", "Please wait! Getting Keys..." };
    void Start()
    {
        DisableButtons();
        CheckUnlockButton();
    }
    public void DisableButtons()
    {
        StartButton.SetActive(false);
        FshareButton.SetActive(false);
        WatchVideoButton.SetActive(false);
        BuyButton.SetActive(false);
        InstagramButton.SetActive(false);
        TwitterShareButton.SetActive(false);
        WhatsappShareButton.SetActive(false);
    }
    public void SelectVehicle()
    {
        if (!CarSelected)
        {
            // The stored number is one-based: CurrentVehicle 0 gives SelectedVehicle 1, which
            // StartPoint.SetPosition turns back into PlayerCars[0].
            CarSelected = true; StartButton.SetActive(false); StaticVariables.SelectedVehicle = CurrentVehicle + 1;
            if (GamePlayManager.Instance)
            {
                GamePlayManager.Instance.DummyCars[CurrentVehicle].SetActive(false);
                GamePlayManager.Instance.PlayerCars[CurrentVehicle].SetActive(true);
            }
        }

    }
    public void BuyOrWatchVideo(bool purchasewithCoins = false)
    {
        if (purchasewithCoins)
        {
            int gameCoins = PlayerPrefs.GetInt(StaticVariables.GameCoins);
            // A cost equal to the balance is enough: with 1000 coins and VehicleCosts[1] of 1000,
            // the balance becomes 0 and Vehicle2 is set to 1.
            if (StaticVariables.VehicleCosts[CurrentVehicle] <= gameCoins)
            {
                gameCoins -= StaticVariables.VehicleCosts[CurrentVehicle];
                PlayerPrefs.SetInt(StaticVariables.VehicleUnlockSystem[CurrentVehicle], 1);
                PlayerPrefs.SetInt(StaticVariables.GameCoins, gameCoins);
                BuyButton.SetActive(false);
            }
            else
            {
                // OpenShopPage does nothing once a car is selected, but the toast still shows.
                OpenShopPage();
                AdsManager.Instance.ShowToast("Insufficient Cash");
            }
        }
        else
        {
            // This only requests a video tagged RewardType.Unlock; counting a finished video is
            // done by WatchVideoSuccess.
            AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
        }
    }
    private void LateUpdate()
    {
        // Reads the balance every frame, so the label follows any code that writes the coin key.
        if (CoinsText) { CoinsText.text = PlayerPrefs.GetInt(StaticVariables.GameCoins).ToString(); }
    }
    public void WatchVideoSuccess()
    {
        Debug.Log(CurrentVehicle);
        PlayerPrefs.SetInt(StaticVariables.VideoKeys[CurrentVehicle], PlayerPrefs.GetInt(StaticVariables.VideoKeys[CurrentVehicle], 0) + 1);
        // Uses the counter just stored: with VideoCounts[3] of 3 and the counter now at 1, the
        // label reads "Watch 2 Videos to Unlock".
        VideoText.text = "Watch  " + (StaticVariables.VideoCounts[CurrentVehicle] - PlayerPrefs.GetInt(StaticVariables.VideoKeys[CurrentVehicle])) + "  Videos  to  Unlock";
        // In that example the third call brings the counter to 3, sets the vehicle key to 1 and
        // hides the video button.
        if (PlayerPrefs.GetInt(StaticVariables.VideoKeys[CurrentVehicle]) >= StaticVariables.VideoCounts[CurrentVehicle])
        {
            PlayerPrefs.SetInt(StaticVariables.VehicleUnlockSystem[CurrentVehicle], 1);
            WatchVideoButton.SetActive(false);
        }
        if (AchivementUnlocker.Instance) { AchivementUnlocker.Instance.CheckAchivement(); }
    }
    bool CheckInternetReachability()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        { return true; }
        else { return false; }
    }
    public void FshareToUnlock()
    {
        // The unlock comes from a call two seconds later, not from a result of the share. The
        // method is named by string, so renaming SocialButtonUnlockSuccess breaks all four share
        // methods.
        if (CheckInternetReachability()) { FacebookHandler.Instance.Share(); Invoke("SocialButtonUnlockSuccess", 2f); }
        else { AdsManager.Instance.ShowToast("No Internet Connection"); }
    }
    public void WhatsappShareToUnlock()
    {
        if (CheckInternetReachability()) { CaltaVoLibHandler.Instance.WhatsAppShare(""); Invoke("SocialButtonUnlockSuccess", 2f); }
        else { AdsManager.Instance.ShowToast("No Internet Connection"); }
    }
    public void TwitterShareToUnlock()
    {
        if (CheckInternetReachability()) { CaltaVoLibHandler.Instance.TwitterShare(""); Invoke("SocialButtonUnlockSuccess", 2f); }
        else { AdsManager.Instance.ShowToast("No Internet Connection"); }
    }
    public void InstagramShareToUnlock()
    {
        if (CheckInternetReachability()) { Application.OpenURL("https://www.instagram.com/samplegamestudio/"); Invoke("SocialButtonUnlockSuccess", 2f); }
        else { AdsManager.Instance.ShowToast("No Internet Connection"); }
    }
    public void SocialButtonUnlockSuccess()
    {
        // CurrentVehicle is read when the delayed call runs, so it unlocks whichever vehicle is
        // current at that moment.
        PlayerPrefs.SetInt(StaticVariables.VehicleUnlockSystem[CurrentVehicle], 1);
        FshareButton.SetActive(false); WhatsappShareButton.SetActive(false); InstagramButton.SetActive(false); TwitterShareButton.SetActive(false);
        if (AchivementUnlocker.Instance) { AchivementUnlocker.Instance.CheckAchivement(); }
    }
    public void OpenShopPage()
    {
        if (!CarSelected)
            ShopPage.SetActive(true);
    }
    public void OpenFreeCashPage()
    {
        if (!CarSelected)
            FreeCashPage.SetActive(true);
    }
    public void GotoHome()
    {
        if (!CarSelected)
        {
            // The target is stored before the Loading scene is opened.
            StaticVariables.NextSceneToLoad = SceneNames.Menu;
            SceneManager.LoadScene(SceneNames.Loading);
        }
    }

    public void CheckUnlockButton()
    {
        if (StaticVariables.IsAllVehiclesUnlocked()) { UnlockButton.SetActive(false); }
        else { UnlockButton.SetActive(true); }
    }
    public void PurchaseUnlock()
    {
        Purchaser.Instance.BuyProductID(7);       
    }
}
