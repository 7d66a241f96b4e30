using UnityEngine;

/// <summary>
/// Run state shared by the scenes: score, combo, wall speed and the interstitial flag.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public System.Action<int> onScore;
    public System.Action onWallHit;
    public float wallSpeed = 1;
    public int combo;
    public int totalScore;
    public bool showAd;
    /// <summary>
    /// Set by a hit. combo keeps the broken streak's length until the next pass, so HeroController
    /// can boo it right after WallHit; a further hit or pass starts from zero.
    /// </summary>
    private bool streakBroken;

    /// <summary>
    /// A wall was passed.
    /// </summary>
    public void AddScore()
    {
        if (streakBroken)
        {
            combo = 0;
            streakBroken = false;
        }
        combo++;
        totalScore++;
        if (onScore != null)
        {
            onScore(totalScore);
        }
    }

    public void WallHit()
    {
        if (streakBroken)
        {
            combo = 0;
        }
        streakBroken = true;
        if (onWallHit != null)
        {
            onWallHit();
        }
    }
}
