/*
 * Clears any back-button handler when enabled, shows a pending interstitial once and clears its
 * flag, loads saved data, starts the menu music, and opens the game services' leaderboard and
 * achievement screens on request.
 */
using Facebook.Unity;
using GooglePlayGames;
using SgLib.Backend.Firebase;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {
    SoundLibrary soundLibrary;
    private void OnEnable()
    {
        Singleton<BackHandler>.Instance.onBackPressed = null;
    }

    void Start () {
        if (Singleton<GameManager>.Instance.showAd)
        {
            AdsManager.ShowInterstitial(false);
            Singleton<GameManager>.Instance.showAd = false;
        }
        GameData.Load();
        soundLibrary = FindObjectOfType<SoundLibrary>();
        AudioManager.PlayBGS(soundLibrary.mainMenu.Clip);
	}

    public void OpenLeaderboard()
    {
        GameServices.ShowLeaderboardsUI();
    }

    public void OpenAchivements()
    {
        GameServices.ShowAchievementsUI();
    }

}
