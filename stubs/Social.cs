// Stand-in for Unity's Social API as Google Play Games backs it: signs a local user in, keeps
// reported scores and achievements in memory, and the two UIs print them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated;
        /// <summary>
        /// In this stub sign-in succeeds at once with no UI, while the real Authenticate can fail
        /// and then passes false.
        /// </summary>
        public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
    }

    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
        static List<(string board, long score)> scores = new List<(string, long)>();
        static Dictionary<string, double> achievements = new Dictionary<string, double>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = localUser.authenticated;
            if (ok) scores.Add((board, score));
            callback?.Invoke(ok);
        }

        public static void ReportProgress(string id, double progress, Action<bool> callback)
        {
            bool ok = localUser.authenticated;
            if (ok) achievements[id] = progress;
            callback?.Invoke(ok);
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Achievements: " + achievements.Count);
            foreach (var a in achievements) Debug.Log("Achievement " + a.Key + ": " + a.Value);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (var s in scores) Debug.Log("Leaderboard " + s.board + ": " + s.score);
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();
        public void SignOut() => UnityEngine.Social.localUser.authenticated = false;
    }
}
