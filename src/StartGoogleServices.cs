using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Signs the player in to Google Play Games.
/// </summary>
public class StartGoogleServices : MonoBehaviour
{
    public void Autenticate()
    {
        PlayGamesPlatform.Activate();
        PlayGamesPlatform.Instance.Authenticate(success => Debug.Log("Google Play Games sign-in: " + success));
    }
}
