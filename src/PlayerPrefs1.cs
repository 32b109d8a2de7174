using UnityEngine;

/// <summary>
/// The int values that GameController and UIStore save and read, over PlayerPrefs. Platform and
/// GameData.saveAllData use PlayerPrefs directly.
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
