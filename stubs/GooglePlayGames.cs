// Stand-in for the Google Play Games plug-in (a sign-in service, not rebuilt here): signing in
// always succeeds, and achievement progress and its screens are printed instead of sent or shown.
using System;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

        public static void Activate()
        {
            Debug.Log("[play games] activated");
        }

        public void Authenticate(Action<bool> callback)
        {
            Debug.Log("[play games] signed in");
            callback(true);
        }

        public void ReportProgress(string achievementId, double progress)
        {
            Debug.Log("[play games] achievement " + achievementId + ": " + progress + "%");
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("[play games] leaderboards screen");
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("[play games] achievements screen");
        }
    }
}
