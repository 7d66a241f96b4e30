/*
 * Revive prompt for a fallen hero. The first time it is enabled, it starts a countdown ring. The
 * player can pay gold or watch a rewarded video to revive. If the countdown runs out, the run goes
 * to the game over screen. Any later enable skips the prompt and goes straight to game over,
 * because secondOpen is never cleared in this class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ReviveScreen : MonoBehaviour
{
    public GameObject gameoverScreen;
    public Image timeCounter;
    public int timeToRevive;
    int timeStep;
    bool secondOpen;
    IEnumerator countRoutine;
    public Text timeToReviveText;
    public int revivePrice;
    public Text revivePriceText;

    void OnEnable()
    {
        timeStep = timeToRevive;

        // Only the first enable offers a revive, so a revive can be used at most once.
        if (secondOpen)
        {
            GameOver();
        }
        else
        {
            secondOpen = true;
            countRoutine = CountRoutine();
            StartCoroutine(countRoutine);
        }

        timeToReviveText.text = timeToRevive.ToString();
    }

    public void BuyRevive()
    {
        if (GameData.PlayerData.gold >= revivePrice)
        {
            // AddGold with a negative amount takes the price from the player's gold. When there is
            // too little gold, nothing happens.
            GameData.PlayerData.AddGold(revivePrice* -1);
            Revive();
        }
    }

    public void Revive()
    {
        FindObjectOfType<HeroController>().Revive();
        // Stopped so the countdown cannot end in game over after the hero has been revived.
        StopCoroutine(countRoutine);
        gameObject.SetActive(false);
    }

    public void WatchAd()
    {
        // The countdown is halted while the ad plays, so watching the ad cannot run out the timer.
        // Revive runs only if AdsEvents reports that the reward was earned.
        StopCoroutine(countRoutine);
        AdsEvents.onVideoRewarded = Revive;
        AdsManager.WatchRewardedVideo();
    }

    /// <summary>
    /// Drains the ring from 1 to 0 by the time of each frame, one second per lap, then drops the
    /// seconds left by one.
    /// </summary>
    IEnumerator CountRoutine()
    {
        float secondCount = 1;
        while (true)
        {
            yield return null;

            secondCount -= Time.deltaTime;
            timeCounter.fillAmount = secondCount;

            if (secondCount <= 0)
            {
                secondCount = 1;
                // timeToRevive itself is lowered, so the starting value is not kept for later.
                timeToRevive--;
                timeToReviveText.text = timeToRevive.ToString();

                if (timeToRevive <= 0)
                {
                    break;
                }
            }
        }

        GameOver();
    }

    public void GameOver()
    {
        StopCoroutine(countRoutine);
        // The run ends here, so the menu shows an interstitial.
        Singleton<GameManager>.Instance.showAd = true;
        gameoverScreen.SetActive(true);
        gameObject.SetActive(false);
    }
}
