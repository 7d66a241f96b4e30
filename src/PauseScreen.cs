/*
 * Pause sets Time.timeScale to 0. Every other action restores it to 1 first, since the time scale
 * is global and a loaded scene would otherwise stay frozen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScreen : MonoBehaviour {

    public GameObject pausePanel;

    public void GoMenu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Interfaces");
    }

    public void RefreshScreen()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

    public void ClosePause()
    {
        Time.timeScale = 1;
        pausePanel.SetActive(false);
    }

    public void OpenPause()
    {
        Time.timeScale = 0;
        pausePanel.SetActive(true);
    }


}
