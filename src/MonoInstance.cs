using UnityEngine;

/// <summary>
/// A script with one object in the scene. instance finds it when first asked, and again once the
/// cached one is destroyed, as after a scene load.
/// </summary>
public class MonoInstance<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T cachedInstance;

	public static T instance
	{
		get
		{
			return GetInstance();
		}
	}

	public static T GetInstance()
	{
		if (cachedInstance == null)
		{
			cachedInstance = FindObjectOfType(typeof(T)) as T;
		}
		return cachedInstance;
	}
}
