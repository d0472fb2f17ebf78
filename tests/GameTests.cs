/*
 * Plays the whole game through text commands passed to Game.Run and checks the results in
 * PlayerPrefs, scene names, which objects are active, label texts and console output. The commands
 * include click, touch, wait, pick, answer and net. GameRun's constructor puts back every static
 * the game keeps between runs, sends Console output to a StringWriter and then calls Game.Start,
 * so each test begins as a new player would. Debug.Log writes to Console, so lines such as "Toast:
 * …", "Open URL: …" and "[scene …]" collect in that writer, where the tests search for them. The
 * tests run one at a time because the engine's objects, time and prefs are static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GooglePlayGames;
using Localization;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh through the example, as a new player would.
public abstract class GameRun
{
    /// <summary>
    /// Collects everything written to Console since the constructor ran, so Logged sees every line
    /// from this test and none from earlier tests.
    /// </summary>
    protected readonly StringWriter Log = new StringWriter();
    protected static readonly string[] AllSides = { "Front", "Back", "Right", "Left" };

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. The statics reset
    /// here outlive a test, so without the reset one test's sign-in, dialog, slow motion, mute or
    /// language state would leak into the next. Game.Start comes last so the first scene is built
    /// on the cleared state.
    /// </summary>
    protected GameRun()
    {
        Console.SetOut(Log);
        PlayerPrefs.DeleteAll();
        // With no price list the store refuses purchases. RefusedPurchasesGrantNothing depends on
        // that, and WorkingStoreSavesPricesAndGrantsEachKind sets a list and initialises
        // purchasing again.
        UnityPurchasing.PriceList = null;
        PlayGamesPlatform.Instance.SignOut();
        NativeDialog.Cancel();
        // A test can play with no network, so full reachability is set again here.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        MenuPageHandler.MenuFirstTime = true;
        RCC_CameraTrigger.SlowMotionOn = false;
        LanguageHandler.isSceneLoading = false;
        Game.Start();
    }

    protected static void Do(params string[] commands) { foreach (var c in commands) Game.Run(c); }
    protected static GameObject Find(string name) => Game.Find(name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    /// <summary>
    /// Tries a UI Text first and falls back to a TextMesh. A name with neither component ends in a
    /// NullReferenceException rather than a null result.
    /// </summary>
    protected static string TextOf(string name) => Get<Text>(name)?.text ?? Get<TextMesh>(name).text;
    protected static bool Active(string name) => Find(name).activeInHierarchy;
    /// <summary>
    /// GetInt gives 0 both for a stored 0 and for a missing key. That is why the first menu test
    /// also checks HasKey.
    /// </summary>
    protected static int Coins => PlayerPrefs.GetInt(StaticVariables.GameCoins);
    protected bool Logged(string text) => Log.ToString().Contains(text);

    /// <summary>
    /// Play first loads the Loading scene, as PlayAndHomePassThroughLoading shows, and the short
    /// wait lets it go on to GamePlay.
    /// </summary>
    protected static void ToGamePlay() => Do("click MenuPageHandler PlayButton", "wait 0.1");

    protected static void StartStunt(params string[] sides)
    {
        ToGamePlay();
        Do("click PlayerCanvas SelectVehicle");
        foreach (var side in sides) Do("touch " + side + " stay PlayerCar2");
    }

    /// <summary>
    /// Hits WreckCar1 up to WreckCarN, so wrecks = 2 touches WreckCar1 and WreckCar2, then enters
    /// the landing trigger. The 9 seconds cover the 4-second delay before the level-complete panel
    /// opens, with time to spare.
    /// </summary>
    protected static void Land(string trigger, int wrecks = 0)
    {
        Do("click PlayerCanvas SelectVehicle");
        for (int i = 1; i <= wrecks; i++) Do("touch WreckCar" + i + " hit PlayerCar2");
        Do("touch " + trigger + " enter PlayerCar2", "wait 9");
    }
}

public class MenuTests : GameRun
{
    [Fact]
    public void MenuStartsWithNoCoinsAndShowsItsPage()
    {
        // Waits long enough for the menu's intro to finish before checking what it shows.
        Do("wait 3");
        Assert.Equal(0, Coins);
        Assert.True(PlayerPrefs.HasKey(StaticVariables.GameCoins));
        Assert.Equal("0", TextOf("MenuPageHandler.CoinsText"));
        Assert.True(Active("MenuPage.Buttons1"));
        Assert.True(Active("SelectModePopup.Buttons5"));
        Assert.False(Active("ShopPage"));
        // Reloaded after the intro has played, the menu shows its buttons at once.
        Do("click RatePopup Open", "click RatePopup Close", "wait 0.1");
        Assert.True(Active("MenuPage.Buttons1"));
    }

    [Fact]
    public void ShopOpenedOverStoreReturnsToStore()
    {
        // The shop is opened while the store is up, so closing the shop must bring back the store,
        // not the bare menu.
        Do("click MenuPageHandler ShowStorePage", "click MenuPageHandler ShowShopPage");
        Assert.False(Active("StorePage"));
        Assert.True(Active("ShopPage"));
        Do("click MenuPageHandler CloseShopPage");
        Assert.True(Active("StorePage"));
        Assert.False(Active("ShopPage"));
    }

    [Fact]
    public void SignInButtonTurnsItsLabel()
    {
        Do("click MenuPageHandler SignInButton");
        // The labels have two spaces between the words, and the assertions need that exact text.
        Assert.Equal("Sign  Out", TextOf("MenuPageHandler.SignInText"));
        Do("click MenuPageHandler SignInButton");
        Assert.Equal("Sign  In", TextOf("MenuPageHandler.SignInText"));
    }

    [Fact]
    public void SoundButtonTogglesLabelIconAndMute()
    {
        Do("click MenuPageHandler ShowSettingsPage", "click SettingsPage SoundButton");
        var settings = Get<SettingsPopup>("SettingsPage");
        // Index 1 of SoundSprites is the icon shown for the sound-off state. AudioListener.pause
        // is the global mute it sets.
        Assert.Equal("SOUND OFF", settings.SoundText.text);
        Assert.Same(settings.SoundSprites[1], settings.SoundImage.sprite);
        Assert.True(AudioListener.pause);
        Do("click SettingsPage SoundButton");
        Assert.Equal("SOUND ON", settings.SoundText.text);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void LanguageChoiceChangesObservedTextsAndImages()
    {
        // Option 1 switches to Spanish, as the expected strings show. The loading label is checked
        // after Play to show the choice also holds in the next scene.
        Do("pick LanguageDropdown 1");
        Assert.Equal("Jugar", TextOf("PlayLabel.textHolder"));
        Assert.Equal("Tienda", TextOf("ShopLabel.textHolder"));
        var icon = Get<ImageObserver>("SettingsIcon");
        Assert.Same(icon.sourceSprites[1], icon.targetImg.sprite);
        Do("click MenuPageHandler PlayButton");
        Assert.Equal("Cargando...", TextOf("LoadingLabel.textHolder"));
    }

    [Fact]
    public void UnknownLanguageChangesNothing()
    {
        // An unknown name leaves index 0 and the English text in place.
        LanguageHandler.Instance.SetLanguageIndex("Klingon");
        Assert.Equal(0, LanguageHandler.currentLanguageIndex);
        Assert.Equal("Play", TextOf("PlayLabel.textHolder"));
    }

    [Fact]
    public void LanguageGivesEmptyForAMissingKeyAndRefusesARepeatedOne()
    {
        // The name is trimmed and upper-cased, so " english" becomes "ENGLISH".
        var language = new Language(" english");
        Assert.Equal("ENGLISH", language.name);
        language.SetKeyValue("PLAY", "Play");
        Assert.Equal(string.Empty, language.ValueOfKey("SHOP"));
        Assert.Throws<ArgumentException>(() => language.SetKeyValue("PLAY", "Go"));
    }

    [Fact]
    public void PromoCodeAddsCoinsAndAWrongOneOnlyToasts()
    {
        // A valid code pays 5000 coins. A different code pays nothing and only shows a toast, so
        // the total stays 5000.
        Do("click MenuPageHandler ShowSettingsPage", "click SettingsPage PromoButton", "answer FREECASH");
        Assert.Equal(5000, Coins);
        Do("click SettingsPage PromoButton", "answer FREECASH2");
        Assert.Equal(5000, Coins);
        Assert.True(Logged("Toast: Invalid Promo Code"));
    }

    [Fact]
    public void ShopShowsPricesAndPaysTheVideo()
    {
        Do("click MenuPageHandler ShowShopPage");
        // With no price list the price label falls back to "Buy".
        Assert.Equal("Buy", TextOf("ShopPage.PriceText1"));
        Do("click ShopPage WatchVideoFor1000", "click MenuPageHandler WatchVideotoGet500Coins");
        // The two rewarded videos add 1000 + 500 = 1500, and the menu's coin label shows the new
        // total.
        Assert.Equal(1500, Coins);
        Assert.Equal("1500", TextOf("MenuPageHandler.CoinsText"));
    }

    [Fact]
    public void StoreDisablesWhatIsBought()
    {
        Do("click MenuPageHandler ShowStorePage");
        Assert.True(Get<Button>("StorePage.NoAds").interactable);
        // The purchases are written straight to prefs, so the store is closed and opened again to
        // make it read them afresh.
        PlayerPrefs.SetInt("NoAds", 1);
        StaticVariables.UnlockAllCars();
        Do("click MenuPageHandler CloseStorePage", "click MenuPageHandler ShowStorePage");
        Assert.False(Get<Button>("StorePage.NoAds").interactable);
        Assert.False(Get<Button>("StorePage.UnlockButton").interactable);
    }

    [Fact]
    public void RateInMenuOpensTheStorePageOnce()
    {
        Do("click RatePopup Open", "click RatePopup RateInMenu");
        Assert.True(Logged("Open URL: market://details?id=" + Application.identifier));
        Assert.True(AdsManager.Instance.IsRated);
        Assert.False(Active("RatePopup"));
    }
}

public class StoreTests : GameRun
{
    [Fact]
    public void RefusedPurchasesGrantNothing()
    {
        // Three refused purchases are made: a shop product, a store button and the unlock in
        // gameplay. Split gives one more piece than there are matches, so 4 pieces minus 1 gives
        // the 3 failure toasts.
        Do("click MenuPageHandler ShowShopPage", "click ShopPage BuyProduct 1", "click MenuPageHandler ShowStorePage", "click StorePage BuyButton 6");
        ToGamePlay();
        Do("click PlayerCanvas PurchaseUnlock");
        Assert.Equal(3, Log.ToString().Split("Toast: Purchase Failed").Length - 1);
        Assert.Equal(0, Coins);
        Assert.False(AdsManager.Instance.isPurchasedNoads());
        Assert.False(StaticVariables.IsAllVehiclesUnlocked());
    }

    [Fact]
    public void WorkingStoreSavesPricesAndGrantsEachKind()
    {
        UnityPurchasing.PriceList = new Dictionary<string, string>();
        foreach (var product in AdsManager.Instance.productIds) UnityPurchasing.PriceList[product.id] = "$1.99";
        // The game has already started with no prices, so purchasing is initialised again to pick
        // up the list.
        Purchaser.Instance.InitializePurchasing();
        Do("click MenuPageHandler ShowShopPage");
        Assert.Equal("$1.99", TextOf("ShopPage.PriceText1"));
        Do("click ShopPage BuyProduct 2", "click MenuPageHandler ShowStorePage", "click StorePage BuyButton 6", "click StorePage BuyButton 7");
        // BuyProduct 2 pays the coins of productIds[1].
        Assert.Equal(AdsManager.Instance.productIds[1].coins, Coins);
        Assert.True(AdsManager.Instance.isPurchasedNoads());
        Assert.True(StaticVariables.IsAllVehiclesUnlocked());
        var before = Log.ToString().Split("Ad shown: video").Length;
        // Once no-ads is bought, reaching the menu shows no video ad, so the count of "Ad shown:
        // video" pieces stays the same.
        AdsManager.Instance.SetStatus(ReachedPage.Menu);
        Assert.Equal(before, Log.ToString().Split("Ad shown: video").Length);
    }

    [Fact]
    public void AllVehiclesUnlockedOnlyWhenEveryKeyIsSet()
    {
        Assert.False(StaticVariables.IsAllVehiclesUnlocked());
        StaticVariables.UnlockAllCars();
        Assert.True(StaticVariables.IsAllVehiclesUnlocked());
        // Clearing a single unlock key, here index 11, is enough to make the check fail.
        PlayerPrefs.SetInt(StaticVariables.VehicleUnlockSystem[11], 0);
        Assert.False(StaticVariables.IsAllVehiclesUnlocked());
    }
}

public class CarSelectionTests : GameRun
{
    [Fact]
    public void PlayAndHomePassThroughLoading()
    {
        Do("click MenuPageHandler PlayButton");
        Assert.Equal(SceneNames.Loading, Host.ActiveScene);
        Assert.Equal("Loading...", TextOf("LoadingLabel.textHolder"));
        Do("wait 0.1");
        Assert.Equal(SceneNames.GamePlay, Host.ActiveScene);
        Do("click PlayerCanvas GotoHome", "wait 0.1");
        Assert.Equal(SceneNames.Menu, Host.ActiveScene);
    }

    [Fact]
    public void SelectSwapsDummyForPlayerCar()
    {
        ToGamePlay();
        Do("click PlayerCanvas SelectVehicle");
        Assert.False(Active("DummyCar2"));
        Assert.True(Active("PlayerCar2"));
        Assert.Equal(2, StaticVariables.SelectedVehicle);
    }

    [Fact]
    public void BuyingACarNeedsEnoughCoins()
    {
        // 999 coins are refused. With exactly 1000, vehicle 2 is bought and the balance drops to
        // 0.
        PlayerPrefs.SetInt(StaticVariables.GameCoins, 999);
        ToGamePlay();
        Do("click PlayerCanvas BuyOrWatchVideo true");
        Assert.True(Active("PlayerShop"));
        Assert.True(Logged("Toast: Insufficient Cash"));
        Assert.Equal(999, Coins);
        PlayerPrefs.SetInt(StaticVariables.GameCoins, 1000);
        Do("click PlayerCanvas BuyOrWatchVideo true");
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle2"));
        Assert.Equal(0, Coins);
    }

    [Fact]
    public void VideosUnlockOnlyAtTheNeededCount()
    {
        ToGamePlay();
        // CurrentVehicle 2 maps to the key "Vehicle3". The first video leaves one more to watch,
        // and the second unlocks it.
        Get<PlayerCanvas>("PlayerCanvas").CurrentVehicle = 2;
        Do("click PlayerCanvas BuyOrWatchVideo");
        Assert.Equal("Watch  1  Videos  to  Unlock", TextOf("PlayerCanvas.VideoText"));
        Assert.Equal(0, PlayerPrefs.GetInt("Vehicle3"));
        Do("click PlayerCanvas BuyOrWatchVideo");
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle3"));
    }

    [Fact]
    public void ShareUnlocksTwoSecondsLaterAndReportsTheAchievement()
    {
        // Sign-in comes first so the achievement is reported. Waiting 1.5 s leaves the car locked,
        // and 1.5 + 0.6 = 2.1 s passes the two-second delay.
        Do("click MenuPageHandler SignInButton");
        ToGamePlay();
        Do("click PlayerCanvas FshareToUnlock", "wait 1.5");
        Assert.True(Logged("Open URL: https://www.facebook.com/sharer/sharer.php?u="));
        Assert.Equal(0, PlayerPrefs.GetInt("Vehicle2"));
        Do("wait 0.6", "click Managers ShowAcheivements");
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle2"));
        Assert.True(Logged("Achievement ach_car_2: 100"));
    }

    [Fact]
    public void ShareWithoutNetworkUnlocksNothing()
    {
        ToGamePlay();
        // With the network off, sharing shows a toast and no unlock follows, even after 3 seconds.
        Do("net off", "click PlayerCanvas WhatsappShareToUnlock", "wait 3");
        Assert.True(Logged("Toast: No Internet Connection"));
        Assert.Equal(0, PlayerPrefs.GetInt("Vehicle2"));
    }
}

public class StuntTests : GameRun
{
    [Fact]
    public void StartNeedsAllFourTriggersAndRunsTheFlyThrough()
    {
        // Three of the four side triggers leave the start point in place. The fourth starts the
        // stunt, moves the car to (0, 3, 20) and hides the controls.
        StartStunt("Front", "Back", "Right");
        Assert.True(Active("StartPoint"));
        Assert.False(Active("Ramp1"));
        Do("touch Left stay PlayerCar2");
        Assert.False(Active("StartPoint"));
        Assert.True(Active("Ramp1"));
        Assert.Equal(new Vector3(0, 3, 20), Find("PlayerCar2").transform.position);
        Assert.False(Active("GameControlsPanal.PlayerControls"));
        // The action bars follow scaled time. At 12.9 s bar 1 is hidden and at 13.1 s it shows.
        // Bar 2 shows at 14.1 s, bar 3 and the controls at 16.1 s, and all bars are hidden again
        // at 17.1 s.
        Do("wait 12.9");
        Assert.False(Active("ActionBar1"));
        Do("wait 0.2");
        Assert.True(Active("ActionBar1"));
        Do("wait 1");
        Assert.True(Active("ActionBar2"));
        Do("wait 2");
        Assert.True(Active("ActionBar3"));
        Assert.True(Active("GameControlsPanal.PlayerControls"));
        Do("wait 1");
        Assert.False(Active("ActionBar1") || Active("ActionBar2") || Active("ActionBar3"));
    }

    [Fact]
    public void RampsCycleOverRuns()
    {
        ToGamePlay();
        // On fresh prefs the ramp number starts at 0 and wraps after three runs: 0, 1, 2, 0.
        var ramps = new[] { StaticVariables.ReturnRampNo(), StaticVariables.ReturnRampNo(), StaticVariables.ReturnRampNo(), StaticVariables.ReturnRampNo() };
        Assert.Equal(new[] { 0, 1, 2, 0 }, ramps);
    }

    [Fact]
    public void CameraTriggerSlowsTimeAndStepsCameraModesOnce()
    {
        ToGamePlay();
        Do("touch CameraTrigger enter PlayerCar2");
        var camera = Get<RCC_Camera>("RCC_Camera");
        Assert.Equal(RCC_Camera.CameraMode.CINEMATIC, camera.cameraMode);
        Assert.True(Time.timeScale < 0.9f);
        // Touch returns false when the trigger is inactive or its collider is off, so a second
        // entry is refused and the camera sequence runs once.
        Assert.False(Host.Touch(Find("CameraTrigger"), "OnTriggerEnter", Find("PlayerCar2")));
        Do("wait 1");
        Assert.Equal(1f, Time.timeScale);
        Do("wait 10");
        Assert.Equal(RCC_Camera.CameraMode.TPS, camera.cameraMode);
        // All four modes must appear as consecutive log lines, in this order.
        Assert.True(Logged("Camera: CINEMATIC\nCamera: TOP\nCamera: FIXED\nCamera: TPS".Replace("\n", Environment.NewLine)));
        // Landing after the slow motion has ended must leave time at normal speed.
        Land("GoodLanding");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void WreckedCarCountsOnceAndUmbrellaFalls()
    {
        ToGamePlay();
        // The same wreck hit twice counts once. A wreck hitting the umbrella adds no count, and
        // the player's car hitting the umbrella makes it fall.
        Do("touch WreckCar1 hit PlayerCar2", "touch WreckCar1 hit PlayerCar2", "touch WreckCar2 hit Umbrella", "touch Umbrella hit PlayerCar2");
        Assert.Equal(1, GamePlayManager.Instance.NoOfCarsDestroyed);
        Assert.True(Active("WreckCar1.Old"));
        Assert.False(Active("WreckCar1.New"));
        Assert.False(Get<Rigidbody>("Umbrella").isKinematic);
    }
}

public class LevelCompleteTests : GameRun
{
    [Theory]
    [InlineData("PerfectLanding", 2, "Perfect  Landing", 1400)]
    [InlineData("GoodLanding", 1, "Good  Stunt!", 800)]
    public void PanelOpensAfterFourSecondsAndPaysOnce(string trigger, int wrecks, string stunt, int payout)
    {
        // Sign-in lets the leaderboard score be reported. At 3.9 s the panel is still closed and
        // at 4.1 s it is open.
        Do("click MenuPageHandler SignInButton");
        ToGamePlay();
        Do("click PlayerCanvas SelectVehicle");
        for (int i = 1; i <= wrecks; i++) Do("touch WreckCar" + i + " hit PlayerCar2");
        Do("touch " + trigger + " enter PlayerCar2", "wait 3.9");
        Assert.False(Active("LevelCompletePanal"));
        Do("wait 0.2");
        Assert.True(Active("LevelCompletePanal"));
        // Entering both landing triggers again after the panel opens must not pay a second time,
        // so coins still equal the single payout.
        Do("touch PerfectLanding enter PlayerCar2", "touch GoodLanding enter PlayerCar2", "wait 9", "click Managers ShowLeaderBoard");
        Assert.Equal(stunt, TextOf("LevelCompletePanal.StuntText"));
        Assert.Equal(wrecks + "  Cars", TextOf("LevelCompletePanal.DestroyedCars"));
        Assert.Equal(payout.ToString(), TextOf("LevelCompletePanal.RewardText"));
        // The first level is shown with two digits.
        Assert.Equal("01", TextOf("LevelCompletePanal.LevelCount"));
        Assert.Equal(payout, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.LevelCount));
        Assert.False(Get<RCC_CarControllerV3>("PlayerCar2").engineRunning);
        Assert.True(Logged("Leaderboard best_stunt: " + payout));
    }

    [Fact]
    public void PanelButtonsDoubleTheRewardPayVideosAndLeave()
    {
        ToGamePlay();
        Land("PerfectLanding");
        Do("click LevelCompletePanal DoubleReward");
        // DoubleReward brings the coins to 2400, and its button turns off so it cannot pay again.
        // Get500Cash then adds 500, giving 2900.
        Assert.Equal(2400, Coins);
        Assert.False(Get<Button>("LevelCompletePanal.buttons2").interactable);
        Do("click LevelCompletePanal Get500Cash");
        Assert.Equal(2900, Coins);
        Do("click LevelCompletePanal NextButton", "wait 0.1");
        Assert.Equal(SceneNames.GamePlay, Host.ActiveScene);
        // Next reloads GamePlay through the Loading scene, and the log shows the Loading load.
        Assert.True(Logged("[scene Loading]"));
        Do("click LevelCompletePanal Home", "wait 0.1");
        Assert.Equal(SceneNames.Menu, Host.ActiveScene);
    }

    [Fact]
    public void NextOffersRateOverShareAndNoRateOnceRated()
    {
        // The level counter is preset to 3 so that Next offers the rate popup. Once IsRated is
        // set, Next offers the share popup instead.
        PlayerPrefs.SetInt(StaticVariables.LevelCount, 3);
        ToGamePlay();
        Land("GoodLanding");
        Do("click LevelCompletePanal NextButton");
        Assert.True(Active("RatePopup"));
        Assert.False(Active("SharePopup"));
        Do("click RatePopup Later");
        PlayerPrefs.SetInt("IsRated", 1);
        Do("click LevelCompletePanal NextButton");
        Assert.False(Active("RatePopup"));
        Assert.True(Active("SharePopup"));
    }

    [Fact]
    public void RateAndShareOpenTheirPagesAndReload()
    {
        ToGamePlay();
        Do("click RatePopup Open");
        Assert.Equal(AdsManager.Instance.rateMessage, TextOf("RatePopup.RateText"));
        Do("click RatePopup Rate", "wait 0.1");
        Assert.True(AdsManager.Instance.IsRated);
        Do("click SharePopup Open");
        Assert.Equal(AdsManager.Instance.shareMessage, TextOf("SharePopup.ShareText"));
        Do("click SharePopup FShare", "wait 0.1");
        Assert.True(Logged("Open URL: https://www.facebook.com/sharer/sharer.php?u="));
        // GamePlay is loaded three times: by ToGamePlay, after Rate and after FShare.
        Assert.Equal(3, Log.ToString().Split("[scene " + SceneNames.GamePlay + "]").Length - 1);
    }

    [Fact]
    public void PauseFreezesTimersAndRetryReloads()
    {
        ToGamePlay();
        // With time scaled to 0 the panel's delay does not advance, so 5 paused seconds do not
        // open it. After Close, 4 more seconds do.
        Do("click PlayerCanvas SelectVehicle", "touch GoodLanding enter PlayerCar2", "click PausePanal Open", "wait 5");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Active("LevelCompletePanal"));
        Do("click PausePanal Close", "wait 4");
        Assert.True(Active("LevelCompletePanal"));
        // Retry reloads the level, puts time back to 1 and clears the completed stunt.
        Do("click PausePanal Open", "click PausePanal Retry", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GamePlayManager.Instance.StuntCompleted);
    }
}
