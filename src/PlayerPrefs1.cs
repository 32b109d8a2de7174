using UnityEngine;

/// <summary>The game's way to PlayerPrefs: every saved value goes through here.</summary>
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
