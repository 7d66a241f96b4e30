/*
 * Shows a progress bar while loading the scene named in sceneName. On the first load it also
 * starts ads, signs in to the game services, fetches ads and unlocks character-count achievements;
 * otherwise OnEnable starts the load directly. Start does nothing unless the Terms preference
 * equals 1.
 */
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LoadingScreen : MonoBehaviour
{
    private AsyncOperation async;
    public RectTransform progressBar;
    /// <summary>
    /// Bar width at full progress; the drawn width is progress times this, so 0.9 gives 580.95.
    /// </summary>
    private const float maxProgressBar = 645.5f;
    public string sceneName;
    public bool firstLoading;

    private void InitPlugins()
    {
        AdsManager.Init();
        Debug.Log("Plugin init");

        LoadLevel("Game");
    }

    private void FailedToSignIn()
    {
        PlayerPrefs.SetInt("SkipLogin", 1);
    }

    private IEnumerator Start()
    {
        if (PlayerPrefs.GetInt("Terms") != 1)
        {
            base.gameObject.SetActive(false);
            yield break;
        }

        if (!firstLoading)
        {
            yield break;
        }
        //ADS SETUP
            
        InitPlugins();

        FindObjectOfType<StartGoogleServices>().Autenticate();

        yield return new WaitForSeconds(0.1f);

        Singleton<AdsManager>.Instance.Fetch();

        yield return new WaitForSeconds(0.2f);

        // More than 5 unlocked characters unlocks the first achievement and more than 10 the
        // second; 11 unlocks both.
        if (GameData.PlayerData.unlockedCharacters.Length > 5)
        {
            GameServices.UnlockAchievement("ACHIEVEMENT_ID_5_CHARACTERS");
        }
        if (GameData.PlayerData.unlockedCharacters.Length > 10)
        {
            GameServices.UnlockAchievement("ACHIEVEMENT_ID_10_CHARACTERS");
        }
    }

    private void OnEnable()
    {
        if (!firstLoading)
        {
            LoadLevel("Game");
        }

        Singleton<GameManager>.Instance.totalScore = 0;
    }

    public void LoadLevel(string nextLevel)
    {
        base.StartCoroutine(this.LoadAsyncRoutine(nextLevel));
    }

    /// <summary>
    /// Waits one second, then loads sceneName with activation held. Activation is released once
    /// progress passes 0.85 or after eleven 0.1 s polls, because Unity holds progress at 0.9 until
    /// activation is allowed.
    /// </summary>
    private IEnumerator LoadAsyncRoutine(string nextLevel)
    {
        yield return new WaitForSeconds(1f);
        this.async = SceneManager.LoadSceneAsync(this.sceneName);
        this.async.allowSceneActivation = false;
        int loadStep = 0;
        this.progressBar.sizeDelta = new Vector2(this.async.progress * maxProgressBar, this.progressBar.sizeDelta.y);
        while (!this.async.isDone)
        {
            Debug.Log("Progress: " + this.async.progress * maxProgressBar);
            this.progressBar.sizeDelta = new Vector2(this.async.progress * maxProgressBar, this.progressBar.sizeDelta.y);
            if (this.async.progress > 0.85f || loadStep > 10)
            {
                this.async.allowSceneActivation = true;
            }

            yield return new WaitForSeconds(0.1f);
            loadStep++;
        }
    }
}
