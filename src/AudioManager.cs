using UnityEngine;

/// <summary>
/// One looping music source and one effects source, kept across scenes. The mute choices are
/// stored in PlayerPrefs and read back on first use.
/// </summary>
public static class AudioManager
{
    private static AudioSource bgsSource;
    private static AudioSource sfxSource;

    private static void Setup()
    {
        if (bgsSource != null)
        {
            return;
        }
        GameObject holder = new GameObject("AudioManager");
        Object.DontDestroyOnLoad(holder);
        bgsSource = holder.AddComponent<AudioSource>();
        bgsSource.loop = true;
        bgsSource.mute = PlayerPrefs.GetInt("MuteBGS") == 1;
        sfxSource = holder.AddComponent<AudioSource>();
        sfxSource.mute = PlayerPrefs.GetInt("MuteSFX") == 1;
    }

    /// <summary>
    /// Leaves the music alone when the same clip is already playing.
    /// </summary>
    public static void PlayBGS(AudioClip clip)
    {
        Setup();
        if (bgsSource.clip == clip && bgsSource.isPlaying)
        {
            return;
        }
        bgsSource.clip = clip;
        bgsSource.Play();
    }

    public static void PlaySFX(AudioClip clip, float volume)
    {
        Setup();
        sfxSource.PlayOneShot(clip, volume);
    }

    public static void MuteSFX(bool save)
    {
        SetMute(true, true, save);
    }

    public static void UnmuteSFX(bool save)
    {
        SetMute(true, false, save);
    }

    public static void MuteBGS(bool save)
    {
        SetMute(false, true, save);
    }

    public static void UnmuteBGS(bool save)
    {
        SetMute(false, false, save);
    }

    public static bool IsMuteSFX()
    {
        Setup();
        return sfxSource.mute;
    }

    public static bool IsMuteBGS()
    {
        Setup();
        return bgsSource.mute;
    }

    private static void SetMute(bool sfx, bool mute, bool save)
    {
        Setup();
        (sfx ? sfxSource : bgsSource).mute = mute;
        if (save)
        {
            PlayerPrefs.SetInt(sfx ? "MuteSFX" : "MuteBGS", mute ? 1 : 0);
        }
    }
}
