using UnityEngine;

/// <summary>
/// Runs onBackPressed when the device's back key (Escape) is pressed.
/// </summary>
public class BackHandler : Singleton<BackHandler>
{
    public System.Action onBackPressed;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && onBackPressed != null)
        {
            onBackPressed();
        }
    }
}
