/*
 * Reports achievements at full progress and opens the leaderboard and achievement screens, each a
 * direct call on the Google Play Games platform instance.
 */
using GooglePlayGames;

/// <summary>
/// Achievements and leaderboards on Google Play Games.
/// </summary>
public static class GameServices
{
    public static void UnlockAchievement(string achievementId)
    {
        PlayGamesPlatform.Instance.ReportProgress(achievementId, 100.0);
    }

    public static void ShowLeaderboardsUI()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI();
    }

    public static void ShowAchievementsUI()
    {
        PlayGamesPlatform.Instance.ShowAchievementsUI();
    }
}
