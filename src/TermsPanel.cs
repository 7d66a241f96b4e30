using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Terms of use, shown until accepted. Accept stores the "Terms" choice that LoadingScreen waits
/// for and reloads the scene.
/// </summary>
public class TermsPanel : MonoBehaviour
{
    void Awake()
    {
        if (PlayerPrefs.GetInt("Terms") == 1)
        {
            gameObject.SetActive(false);
        }
    }

    public void Accept()
    {
        PlayerPrefs.SetInt("Terms", 1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
