/*
 * Tutorial progress stored in PlayerPrefs under "TutorialStep". The tutorial counts as running
 * while the step is below tutorialStepTotal. The wall spawner reads isTutorial, currentStep and
 * wallSpeedReduction, and it calls StepTutorial after each wall. OpenPanel pauses the game and
 * CloseTutorialPanel resumes it.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    #region Fields
    public int tutorialStepTotal = 4;
    public bool isTutorial;
    public float[] wallSpeedReduction;
    public int currentStep;
    public GameObject[] tutorialPanels;
    #endregion

    #region Unity Functions
    void Awake()
    {
        // GetInt returns 0 when the key is missing, so a new player starts at step 0.
        currentStep = PlayerPrefs.GetInt("TutorialStep");

		if(currentStep < tutorialStepTotal)
        {
            isTutorial = true;
        }
    }
    
    #endregion

    #region Local Functions
    public void StepTutorial()
    {
        currentStep++;
        // Saved at once, so progress survives a restart. The step keeps rising past the total, but
        // after that only the comparison matters.
        PlayerPrefs.SetInt("TutorialStep", currentStep);
        if(currentStep >= tutorialStepTotal)
        {
            isTutorial = false;
        }
    }
    
    public void OpenPanel()
    {
        // currentStep must be a valid index into tutorialPanels. An empty slot is skipped, but
        // time is still paused.
        if(tutorialPanels[currentStep] != null)
            tutorialPanels[currentStep].SetActive(true);
        // A timeScale of 0 freezes scaled time until CloseTutorialPanel sets it back to 1.
        Time.timeScale = 0;
    }
    public void CloseTutorialPanel()
    {
        if(tutorialPanels[currentStep] != null)
            tutorialPanels[currentStep].SetActive(false);
        Time.timeScale = 1;
    }
    #endregion
}
