using UnityEngine;

/// <summary>
/// Shows one of the garage's car models.
/// </summary>
public class P_CarSwitcher : MonoBehaviour
{
	public static P_CarSwitcher Instance;

	public GameObject[] cars;

	void Awake()
	{
		Instance = this;
	}

	public void SwitchToSpecCar(int index)
	{
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i].SetActive(i == index);
		}
	}
}
