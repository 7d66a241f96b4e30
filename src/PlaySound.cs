/*
 * Starts its clip as background sound from Start when set to AWAKE, or from OnEnable when set to
 * ENABLE. StartSound plays only if isBGS is true.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{

    public enum SoundCondition
    {
        AWAKE,
        COLLISION,
        CLICK,
        ENABLE
    }

    public bool isBGS;
    public SoundCondition soundCondition;
    public AudioClip audioClip; //-->> BGS
    // Use this for initialization
    void Start()
    {
        if (soundCondition == SoundCondition.AWAKE)
        {
            StartSound();
        }
    }

    void OnEnable()
    {
        if (soundCondition == SoundCondition.ENABLE)
        {
            StartSound();
        }
    }

    void StartSound()
    {
        if (isBGS) AudioManager.PlayBGS(audioClip);
    }


}
