using UnityEngine;

/// <summary>
/// Store structure.
/// </summary>
[System.Serializable]
public struct CharacterStoreStructure {
	/// <summary>
	/// The IAP URL.
	/// </summary>
	public string IAPUrl;
	/// <summary>
	/// The ID.
	/// </summary>
	public int ID;
	/// <summary>
	/// The name of the character.
	/// </summary>
	public string characterName;
}
