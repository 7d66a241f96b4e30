using UnityEngine;

/// <summary>
/// Sounds shared by the scenes, set in the Inspector.
/// </summary>
public class SoundLibrary : MonoBehaviour
{
    public SoundEffect gameOver;
    public SoundEffect score;
    public SoundEffect scoreCrowd;
    public SoundEffect booCrowd;
    public SoundEffect hitFx;
    public SoundEffect mainMenu;
    public SoundEffect toyBox;
}
