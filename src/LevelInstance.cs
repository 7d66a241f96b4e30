/*
 * Holds a level's gate animator and sound effects as public, Inspector-editable fields.
 */
using UnityEngine;

public class LevelInstance : MonoBehaviour {
    public Animator gateAnimator;
    public SoundEffect moveSfx;
    public SoundEffect failSfx;
    public SoundEffect hitWallSfx;
    public SoundEffect music;
}
