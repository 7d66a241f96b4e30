using System;
using UnityEngine;

/// <summary>
/// The player's saved progress, kept in PlayerPrefs. PlayerData loads on first read.
/// </summary>
public static class GameData
{
    public static bool DataLoaded;
    private static PlayerData playerData;

    public static PlayerData PlayerData
    {
        get
        {
            if (!DataLoaded)
            {
                Load();
            }
            return playerData;
        }
    }

    public static void Load()
    {
        playerData = new PlayerData();
        playerData.gold = PlayerPrefs.GetInt("Gold");
        playerData.chosenHero = PlayerPrefs.GetInt("ChosenHero", 1);
        // A new player owns hero 1.
        playerData.unlockedCharacters = Array.ConvertAll(PlayerPrefs.GetString("UnlockedCharacters", "1").Split(','), int.Parse);
        DataLoaded = true;
    }

    public static void Save()
    {
        PlayerPrefs.SetInt("Gold", PlayerData.gold);
        PlayerPrefs.SetInt("ChosenHero", PlayerData.chosenHero);
        PlayerPrefs.SetString("UnlockedCharacters", string.Join(",", PlayerData.unlockedCharacters));
    }
}

[Serializable]
public class PlayerData
{
    public int gold;
    /// <summary>
    /// Counts from 1, like CharacterStruct.ID.
    /// </summary>
    public int chosenHero = 1;
    public int[] unlockedCharacters = { 1 };

    /// <summary>
    /// Saves at once, since MainMenu reloads the data from PlayerPrefs.
    /// </summary>
    public void AddGold(int amount)
    {
        gold += amount;
        GameData.Save();
    }

    public void UnlockCharacter(int charID)
    {
        if (Array.IndexOf(unlockedCharacters, charID) < 0)
        {
            Array.Resize(ref unlockedCharacters, unlockedCharacters.Length + 1);
            unlockedCharacters[unlockedCharacters.Length - 1] = charID;
        }
    }
}
