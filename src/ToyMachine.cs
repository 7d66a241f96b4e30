/*
 * Paid character draw. Sort takes the cost in gold and gathers the characters the player has not
 * unlocked. It rolls a rarity weighted by rarityValues, using only rarities that still have locked
 * characters. It then picks a character of that rarity at random, shows it on two appearance
 * objects, and unlocks and saves it. After a delay it shows the name and the close button.
 * OnEnable resets the panels and hides the purchase button once every character is unlocked.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public class ToyMachine : MonoBehaviour
{
    #region  Fields
    public CharactersSettings characterStruct;
    public CharacterAppearence[] heroAppearences;
    public GameObject purchaseButton;
    public GameObject toyMachine;
    public GameObject buttonPanel;
    public GameObject closeButton;
    public GameObject toyMachineSprite;
    public GameObject emptyMessage;
    public Text characterName;
    public int cost;
    public GameObject cheatButton;
    /// <summary>
    /// Indexed by HeroRarity cast to int. The defaults add up to 100, which matches the 0 to 99
    /// roll in Sort.
    /// </summary>
    public float[] rarityValues = new float[] {
                                    65,
                                    25,
                                    10
                                };
    SoundLibrary soundLibrary;
    #endregion

    #region Unity Functions
    void OnEnable()
    {
        cheatButton.SetActive(false);

        Refresh();
        buttonPanel.SetActive(true);
        toyMachine.SetActive(false);
        closeButton.SetActive(false);
        toyMachineSprite.SetActive(true);
        soundLibrary = FindObjectOfType<SoundLibrary>();
    
        // Compares counts only: once the player has as many unlocked entries as there are
        // characters, the empty message replaces the purchase button.
        if(GameData.PlayerData.unlockedCharacters.Length >= characterStruct.characters.Length)
        {
            emptyMessage.SetActive(true);
            purchaseButton.SetActive(false);
        }
        else{
            emptyMessage.SetActive(false);
            purchaseButton.SetActive(true);
        }
    }   
    #endregion

    #region  Local Functions

    void Refresh()
    {
        if(GameData.PlayerData.unlockedCharacters.Length >= characterStruct.characters.Length)
        {
            purchaseButton.SetActive(false);
        }
    }
    public void CheatAddGold()
    {
        GameData.PlayerData.AddGold(100);
    }
    public void Sort()
    {
        
        // With too little gold, only a localized warning is shown and no state changes.
        if(GameData.PlayerData.gold < cost)
        {
            Modals.ShowWarningPopup(I2.Loc.LocalizationManager.GetTermTranslation("noCoins"), null);
        }else{
            // Gold is taken before the draw, so the draw always finishes once paid.
            GameData.PlayerData.AddGold(cost * -1);
            AudioManager.PlayBGS(soundLibrary.toyBox.Clip);
            toyMachineSprite.SetActive(false);
            // A copy is made, so removing unlocked characters leaves the settings list untouched.
            List<CharacterStruct> validCharacters = new List<CharacterStruct>(characterStruct.characters);
            int[] unlockedCharacters = GameData.PlayerData.unlockedCharacters;
            List<float> rarityControl = new List<float>();

            for (int i = 0; i < rarityValues.Length; i++)
            {
                // 0 marks a rarity with no locked character: its range is empty, so no roll can
                // reach it.
                rarityControl.Add(0);
            }
            
            //Remove Unlocked from list so they can only unlock what they don't have
            for (int i = 0; i < unlockedCharacters.Length; i++)
            {

                CharacterStruct foundCharacter = validCharacters.Find(obj => obj.ID == unlockedCharacters[i]);
                validCharacters.Remove(foundCharacter);
            }

            for (int i = 0; i < validCharacters.Count; i++)
            {
               // Each rarity that still has a locked character gets its full weight. For example,
               // if only common and rare characters remain, rarityControl becomes [65, 0, 10].
               rarityControl[(int)validCharacters[i].heroRarity] = rarityValues[(int)validCharacters[i].heroRarity];
            }


            //Get Rarity Rate.
            float value = UnityEngine.Random.Range(0,100);
            // The integer overload of Random.Range is used above, so value is a whole number from
            // 0 to 99.
            int rarity = 0;
            bool foundRarity = false;

            

            // Checks from the rarest down over ranges that add up the weights, e.g. 0-9 picks index
            // 2 (10), 10-34 index 1 (25) and 35-99 index 0 (65). If no rarity matches, the roll
            // drops by 5 and is checked again. With no locked character at all this never ends.
            while (foundRarity == false )
            {
                float range = 0;

                for (int i = rarityValues.Length -1; i >= 0; i--)
                {
                    // The range grows from the rarest rarity down, so each rarity covers a band
                    // just above the bands of rarer ones.
                    range += rarityControl[i];
                    if(value < range)
                    {
                        foundRarity = true;
                        rarity = i;
                        break;
                    }  
                }

                // With weights [65, 0, 10], a roll of 80 misses every band because the top is 75.
                // It then drops to 75, which still misses, and to 70, which picks index 0.
                value -= 5;

            }

            //Find Character with same rarity.
            List<CharacterStruct> newValidCharacterList = validCharacters.FindAll(obj => obj.heroRarity.Equals((HeroRarity)rarity));


            //Get Random Character
            CharacterStruct selectedCharacter = newValidCharacterList[UnityEngine.Random.Range(0, newValidCharacterList.Count)];

            UnityEngine.Debug.Log("RANDOM HERO: " + selectedCharacter.characterName + ((HeroRarity)rarity).ToString());
            

            //Show Select Random Animation
            toyMachine.SetActive(true);
            // Both appearance objects show the drawn character, but only the component on the
            // first one is enabled here.
            heroAppearences[0].gameObject.SetActive(true);
            heroAppearences[1].gameObject.SetActive(true);

            heroAppearences[0].enabled = true;

            // The animator's Arms and Legs parameters both take the character's animationID.
            heroAppearences[0].SetupCharacter(selectedCharacter.ID);
            heroAppearences[0].charAnimator.SetInteger("Arms", selectedCharacter.animationID);
			heroAppearences[0].charAnimator.SetInteger("Legs", selectedCharacter.animationID);

            heroAppearences[1].SetupCharacter(selectedCharacter.ID);
            heroAppearences[1].charAnimator.SetInteger("Arms", selectedCharacter.animationID);
			heroAppearences[1].charAnimator.SetInteger("Legs", selectedCharacter.animationID);


            //Unlock Reward.
            GameData.PlayerData.UnlockCharacter(selectedCharacter.ID);
            // Saved right after the unlock and before the reveal, so the unlock is stored even if
            // the screen closes during the delay.
            GameData.Save();

            // Hiding the buttons stops a second draw during the reveal.
            buttonPanel.SetActive(false);
            StartCoroutine(EnableCloseCollider(selectedCharacter.characterName));
        
        }
    }

    IEnumerator EnableCloseCollider(string characterNameValue)
    {
        // After 7 seconds the name and close button appear, and the menu music replaces the draw
        // music that was started in Sort.
        yield return new WaitForSeconds(3.5f * 2);
        closeButton.gameObject.SetActive(true);
        characterName.text = characterNameValue;
        AudioManager.PlayBGS(soundLibrary.mainMenu.Clip);
    }

    #endregion
}
