using UnityEngine;

/// <summary>
/// The int values that GameController, GameData and UIStore save and read, over PlayerPrefs.
/// Platform keeps its daily-bonus days with PlayerPrefs directly, and PlayerPrefs.Save writes
/// them all to the file.
/// </summary>
public class PlayerPrefs1
{
	public static int GetInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}
}
