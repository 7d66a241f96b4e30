using UnityEngine;

/// <summary>
/// Shows one character's model on a hero; the models stand in ID order, one per character.
/// </summary>
public class CharacterAppearence : MonoBehaviour
{
    public Animator charAnimator;
    public GameObject[] characterModels;

    public void SetupCharacter(int charID)
    {
        for (int i = 0; i < characterModels.Length; i++)
        {
            characterModels[i].SetActive(i == charID - 1);
        }
    }
}
