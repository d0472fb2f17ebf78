/*
 * Wraps sign-in through Social. The result of Authenticate, and every Logout, raise
 * PlayGamesSignInEvent, which carries true only after a successful sign-in. The achievements UI,
 * the leaderboard UI and score reports run only while signed in; when not signed in, the two UIs
 * start a sign-in instead of showing. Awake makes this instance the singleton and keeps its object
 * across scene loads.
 */
using UnityEngine;
using GooglePlayGames;

public enum SignInEvent { None }

// Google Play Games sign-in, achievements and leaderboard; lives for the whole run.
public class PlayGameServicesHandler : MonoBehaviour
{
    private static PlayGameServicesHandler _instance;
    public static PlayGameServicesHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<PlayGameServicesHandler>();
            }
            return _instance;
        }
    }

    // Argument: signed in.
    public static event System.Action<bool> PlayGamesSignInEvent;

    public string leaderboardId = "best_stunt";

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public bool IsSignedIn()
    {
        return Social.localUser.authenticated;
    }

    public void AuthenticateOrLogin(SignInEvent signInEvent)
    {
        // The ?. skips the call when nothing has subscribed.
        Social.localUser.Authenticate(ok => PlayGamesSignInEvent?.Invoke(ok));
    }

    public void Logout()
    {
        PlayGamesPlatform.Instance.SignOut();
        PlayGamesSignInEvent?.Invoke(false);
    }

    public void ShowAcheivements()
    {
        if (IsSignedIn())
            Social.ShowAchievementsUI();
        else
            AuthenticateOrLogin(SignInEvent.None);
    }

    public void ShowLeaderBoard()
    {
        if (IsSignedIn())
            Social.ShowLeaderboardUI();
        else
            AuthenticateOrLogin(SignInEvent.None);
    }

    public void PushScoreToLeaderBoard(int score)
    {
        if (IsSignedIn())
            Social.ReportScore(score, leaderboardId, ok => { });
    }
}
