/*
 * One sound with several interchangeable clips and a volume. Clip picks a random clip each time it
 * is read.
 */
using UnityEngine;

[System.Serializable]
public class SoundEffect
{
    #region Fields
    public AudioClip[] clips;
    #endregion

    #region Properties
    /// <summary>
    /// The integer Random.Range excludes its upper bound, so every index from 0 to Length-1 can be
    /// picked.
    /// </summary>
    public AudioClip Clip { get { return clips[Random.Range(0, clips.Length)]; } }
    #endregion

    #region Class Settings
    public float volume = 1;
    #endregion
}
