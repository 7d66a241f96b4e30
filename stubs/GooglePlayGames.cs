// Stand-in for the Google Play Games plug-in (a sign-in service, not rebuilt here): signing in
// always succeeds, achievement progress is remembered and printed, and its screens are printed
// instead of shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        public readonly HashSet<string> reportedAchievements = new HashSet<string>();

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
            reportedAchievements.Add(achievementId);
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
