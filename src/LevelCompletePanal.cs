/*
 * Shows the end-of-level panel after a stunt finishes. Open picks the message and base coin bonus,
 * clears the texts and schedules the reveal four seconds later. The delayed reveal stops player
 * input and the car's engine, slides the panel in, bumps the stored level counter and starts
 * AnimateClap. AnimateClap plays a timed run of typed texts and button pops, and at its end adds
 * the total reward to the coins and sends it to the leaderboard. Button handlers then reload the
 * level, go home, show popups or request rewarded videos.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelCompletePanal : MonoBehaviour
{
    private static LevelCompletePanal _instance;

    public static LevelCompletePanal Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<LevelCompletePanal>();
            }
            return _instance;
        }
    }


    public Text StuntText;
    public Text DestroyedCars;
    public Text RewardText;
    public Image Tint;
    public GameObject ClapBar;
    public GameObject StuntOkayText;
    public GameObject levelCountText;
    Text _LevelCountText;
    public Button[] buttons;
    public GameObject MoreGamesButton;
    public GameObject HomeButton;
    public GameObject CashSHow;
    public GameObject ShowVideoButton;
    public Text CashText;
    int Coins;
    /// <summary>
    /// Holds the stored level counter after a reveal; NextButton checks it against the ad manager's
    /// rate and share level lists.
    /// </summary>
    int levelCount = 1;

    string StuntMsg = string.Empty;

    void Start()
    {
        // Stored before the panel hides itself, because once inactive it can no longer be found by
        // the FindObjectOfType fallback in Instance.
        _instance = this;
        this.gameObject.SetActive(false);
        _LevelCountText = levelCountText.GetComponent<Text>();
    }

    public void Open(bool perfectLanding)
    {
        if (perfectLanding)
        {
            StuntMsg = "Perfect  Landing";
            // Base bonus added on top of the gameplay reward and 100 per destroyed car; a perfect
            // landing raises it from 500 to 1000.
            Coins = 1000;
        }
        else
        {
            StuntMsg = "Good  Stunt!";
            Coins = 500;
        }

        // Texts are cleared now, while the panel is still hidden, so the reveal four seconds later
        // starts from blanks.
        ResetAllTexts();

        // Invoke runs on scaled time, so this 4 s delay depends on Time.timeScale; the trigger
        // resets it to 1 before calling Open.
        Invoke("OpenPageWithDelay", 4f);
    }

    void OpenPageWithDelay()
    {
        GameControlsPanal.Instance.PlayerControls.SetActive(false);

        // SelectedVehicle is treated as 1-based: a value of 2 kills the engine of PlayerCars[1].
        GamePlayManager.Instance.PlayerCars[(StaticVariables.SelectedVehicle) - 1].GetComponent<RCC_CarControllerV3>().KillEngine();

        // Activated before StartCoroutine below, because Unity cannot start a coroutine on an
        // inactive object.
        this.gameObject.SetActive(true);

        iTween.MoveFrom(this.gameObject, iTween.Hash("x", 1000, "time", 0.75f, "easeType", iTween.EaseType.easeOutBack));

        iTween.RotateFrom(ClapBar, iTween.Hash("z", -9.78f, "time", 0.55f, "easeType", iTween.EaseType.easeOutBack));

        StartCoroutine(AnimateClap(0.7f));

        // The counter is 1 the first time and grows by one per completed level; it is read after
        // AnimateClap starts, which works because the coroutine waits 0.7 s before using
        // levelCount.
        if (!PlayerPrefs.HasKey(StaticVariables.LevelCount))
        {
            PlayerPrefs.SetInt(StaticVariables.LevelCount, 1);
        }
        else
        {
            PlayerPrefs.SetInt(StaticVariables.LevelCount, PlayerPrefs.GetInt(StaticVariables.LevelCount) + 1);
        }

        levelCount = PlayerPrefs.GetInt(StaticVariables.LevelCount, 1);
    }

    void ResetAllTexts()
    {
        StuntText.text = string.Empty;
        _LevelCountText.text = "00  ";
        DestroyedCars.text = string.Empty;
        RewardText.text = string.Empty;

        MoreGamesButton.SetActive(false);
        HomeButton.SetActive(false);

        CashSHow.SetActive(false);
        ShowVideoButton.SetActive(false);

        // Tint starts fully transparent so AnimateClap can fade it in with CrossFadeAlpha.
        Tint.GetComponent<CanvasRenderer>().SetAlpha(0);

        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].gameObject.SetActive(false);
        }
    }
    void LateUpdate()
    {
        if (CashText)
            CashText.text = PlayerPrefs.GetInt(StaticVariables.GameCoins).ToString();
    }
    /// <summary>
    /// Called on every update of the ValueTo tween in AnimateClap while it counts up to levelCount;
    /// values below 10 get a leading zero, so 7 shows as 07 and 12 as 12.
    /// </summary>
    void SetLevelCount(int value)
    {
        if (value < 10)
        {
            _LevelCountText.text = "0" + value.ToString();
        }
        else
        {
            _LevelCountText.text = value.ToString();
        }
    }

    //*************  Coroutines  ****************//

    IEnumerator AnimateGivenText(Text textComp, string text, float letterDelay, float Delay)
    {
        // Types the text one character per letterDelay after waiting Delay seconds; for example
        // "Good  Stunt!" has 12 characters and takes about 0.36 s at 0.03 s per letter.
        yield return new WaitForSeconds(Delay);

        textComp.text = string.Empty;

        for (int i = 0; i < text.Length; i++)
        {
            textComp.text = textComp.text + text[i];
            yield return new WaitForSeconds(letterDelay);
        }
    }

    void ShowExtraButtons()
    {
        MoreGamesButton.SetActive(true);
        iTween.MoveFrom(MoreGamesButton, iTween.Hash("x", 600, "time", 0.75f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));

        HomeButton.SetActive(true);
        iTween.MoveFrom(HomeButton, iTween.Hash("x", -600, "time", 0.75f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
    }

    /// <summary>
    /// The waits add up: the stunt text starts about 1.6 s after this is started, the car count
    /// 0.55 s later at 2.15 s and the reward at 2.8 s.
    /// </summary>
    IEnumerator AnimateClap(float delay)
    {
        yield return new WaitForSeconds(delay);

        Tint.CrossFadeAlpha(1, 1, false);

        iTween.RotateTo(ClapBar, iTween.Hash("z", -9.78f, "time", 0.4f, "easeType", iTween.EaseType.easeInBack));


        yield return new WaitForSeconds(0.4f);

        iTween.PunchPosition(StuntOkayText, iTween.Hash("amount", Vector3.one * 3, "time", 0.4f));

        iTween.PunchPosition(levelCountText, iTween.Hash("amount", Vector3.one * 3, "time", 0.4f));

        iTween.RotateTo(ClapBar, iTween.Hash("z", 0f, "time", 0.4f, "easeType", iTween.EaseType.easeOutElastic));

        // Counts the level number up from 0 over 0.75 s, calling SetLevelCount on this object for
        // each step.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", levelCount, "time", 0.75f, "OnUpdate", "SetLevelCount"));

        yield return new WaitForSeconds(0.5f);


        StartCoroutine(AnimateGivenText(StuntText, StuntMsg, 0.03f, 0));

        yield return new WaitForSeconds(0.55f);

        StartCoroutine(AnimateGivenText(DestroyedCars, GamePlayManager.Instance.NoOfCarsDestroyed + "  Cars", 0.05f, 0));

        yield return new WaitForSeconds(0.65f);

        StartCoroutine(AnimateGivenText(RewardText, ReturnRewardText(), 0.05f, 0));

        yield return new WaitForSeconds(0.15f);

        // Buttons appear one every 0.1 s in array order, each with a small punch.
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].gameObject.SetActive(true);
            iTween.PunchPosition(buttons[i].gameObject, iTween.Hash("amount", Vector3.one * 3, "time", 0.4f));
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(0.3f);

        ShowExtraButtons();

        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay);

        CashSHow.SetActive(true);
        iTween.ScaleFrom(CashSHow, iTween.Hash("scale", Vector3.zero, "time", 0.75f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));

        yield return new WaitForSeconds(0.15f);

        ShowVideoButton.SetActive(true);
        iTween.ScaleFrom(ShowVideoButton, iTween.Hash("scale", Vector3.zero, "time", 0.75f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));

        Debug.Log("Reward Amount " + GamePlayManager.Instance.RewardAmount + " Coins  " + GamePlayManager.Instance.NoOfCarsDestroyed * 100);

        // Coins are granted only when the sequence reaches this point; e.g. reward 200, perfect
        // landing 1000 and 3 cars give 200 + 1000 + 300 = 1500. The same sum is written in
        // ReturnRewardText, RewardSuccess and the leaderboard call, so a formula change must be
        // made in all four places.
        AdsManager.Instance.AddCoins(GamePlayManager.Instance.RewardAmount + Coins + (GamePlayManager.Instance.NoOfCarsDestroyed * 100), false);

        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard((GamePlayManager.Instance.RewardAmount + Coins + (GamePlayManager.Instance.NoOfCarsDestroyed * 100)));

        // The achievement unlocker may not exist in this scene, so its Instance is tested before
        // use.
        if (AchivementUnlocker.Instance)
        {
            AchivementUnlocker.Instance.CheckAchivement();
        }
    }

    string ReturnRewardText()
    {
        return

        (GamePlayManager.Instance.RewardAmount + Coins + (GamePlayManager.Instance.NoOfCarsDestroyed * 100)) + string.Empty;
    }

    //__________________  Button Functions ____________________________//

    public void NextButton()
    {
        // Checks run in order: a rate popup wins for an unrated player on a listed level, then a
        // share popup, and only otherwise does the level reload directly.
        if (AdsManager.Instance.rateLevels.Contains(levelCount) && !AdsManager.Instance.IsRated)
        {
            RatePopup.Instance.Open();
        }
        else if (AdsManager.Instance.shareLevels.Contains(levelCount))
        {
            SharePopup.Instance.Open();
        }
        else
            Retake();
    }

    public void Retake()
    {
        // Same path as Home but targeting the active scene, so the level restarts.
        StaticVariables.NextSceneToLoad = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(SceneNames.Loading);
    }
    public void DoubleReward()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
    }

    public void RewardSuccess()
    {
        // Adds the full level total a second time and disables buttons[1], so the order of the
        // buttons array matters.
        AdsManager.Instance.AddCoins(GamePlayManager.Instance.RewardAmount + Coins + (GamePlayManager.Instance.NoOfCarsDestroyed * 100), true);
        buttons[1].interactable = false;
    }
    public void Home()
    {
        StaticVariables.NextSceneToLoad = SceneNames.Menu;
        SceneManager.LoadScene(SceneNames.Loading);
    }

    public void ShowMoreGames()
    {
        AdsManager.Instance.ShowMoreGames();
    }

    public void Get500Cash()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins500);
    }

    public void FbLike()
    {
        Application.OpenURL("https://www.facebook.com/examplestudiogames/");
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }

}
