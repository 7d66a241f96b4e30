using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sound settings panel. Each toggle shows on when its channel is not muted, and changing a toggle
/// mutes or unmutes that channel through AudioManager.
/// </summary>
public class SettingsScreen : MonoBehaviour
{
    public Toggle sfxToggle;
    public Toggle bgsToggle;
    public GameObject settingsPanel;

    public void OpenSettings()
    {
        // The toggles show the opposite of the mute state: a muted channel appears switched off.
        sfxToggle.isOn = (AudioManager.IsMuteSFX() == false);
        bgsToggle.isOn = (AudioManager.IsMuteBGS() == false);

        settingsPanel.SetActive(true);
    }

    public void ToggleSFX(Toggle toggle)
    {
        Debug.Log("Toggle SFX: " + toggle.isOn.ToString());
        if (toggle.isOn == false)
        {
            AudioManager.MuteSFX(true);
        }
        else
        {
            AudioManager.UnmuteSFX(true);
        }
    }

    public void ToggleMusic(Toggle toggle)
    {
        if (toggle.isOn == false)
        {
            AudioManager.MuteBGS(true);
        }
        else
        {
            AudioManager.UnmuteBGS(true);
        }
    }
}
