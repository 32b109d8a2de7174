using UnityEngine;

/// <summary>
/// Shows one of the garage's gun models (Instance) or rocket models (Instance2).
/// </summary>
public class P_WeaponSwitcher : MonoBehaviour
{
	public static P_WeaponSwitcher Instance;
	public static P_WeaponSwitcher Instance2;

	public bool isRocket;
	public GameObject[] weapons;

	void Awake()
	{
		if (isRocket)
		{
			Instance2 = this;
		}
		else
		{
			Instance = this;
		}
	}

	public void SwtichToSpeci(int index)
	{
		for (int i = 0; i < weapons.Length; i++)
		{
			weapons[i].SetActive(i == index);
		}
	}
}
