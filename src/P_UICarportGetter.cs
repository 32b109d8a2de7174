/*
 * Holds the garage screen's buttons, badge objects and count labels, which P_UICarport reads and
 * updates.
 */
using UnityEngine;

public class P_UICarportGetter : MonoBehaviour {
	public GameObject btPlay;

	public GameObject btUpgradeCar;
	public GameObject btUpgradeGun;
	public GameObject btUpgradeRocket;
	
	public GameObject ojCanBuyNum_Gun;
	public GameObject ojCanBuyNum_Rocket;
	public GameObject ojCanBuyNum_Car;

	public UILabel txtCanBuyNum_Car;
	public UILabel txtCanBuyNum_Gun;
	public UILabel txtCanBuyNum_Rocket;
}
