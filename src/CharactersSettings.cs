using UnityEngine;

/// <summary>
/// The character roster, set in the Inspector; a character's ID is its index plus one.
/// </summary>
public class CharactersSettings : MonoBehaviour
{
    public CharacterStruct[] characters;
}
