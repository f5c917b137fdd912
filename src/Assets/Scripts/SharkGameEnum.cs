using UnityEngine;

//PlayerPrefs keys
public class SharkGameEnum {

	//the same key LevelSelection reads and seeds
	public const string _islandUnlocked = "LevelsUnlocked";
	/// <summary>
	/// Whole-number cash balance, read and written with GetInt and SetInt.
	/// </summary>
	public const string _inGameCash = "InGameCash";

	//sharks 2 to 5
	public static readonly string[] _sharkBought = {"Shark2Bought", "Shark3Bought", "Shark4Bought", "Shark5Bought"};
}
