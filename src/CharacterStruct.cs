using UnityEngine;

/// <summary>
/// Unity stores enum fields by numeric value, so reordering or inserting members changes the rarity
/// of saved characters.
/// </summary>
public enum HeroRarity { COMMON, MEDIUM, RARE }

/// <summary>
/// Character struct.
/// </summary>
[System.Serializable]
public struct CharacterStruct{
	/// <summary>
	/// The ID.
	/// </summary>
	public int ID;
	/// <summary>
	/// The animation ID.
	/// </summary>
	public int animationID;
	/// <summary>
	/// The name of the character.
	/// </summary>
	public string characterName;
	/// <summary>
	/// The IAP URL.
	/// </summary>
	public string IAPUrl;
	public HeroRarity heroRarity;
}
