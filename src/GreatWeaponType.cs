/// <summary>
/// One value a rocket; the value is the rocket's row in GameData.rocketLevelList.
/// </summary>
public enum GreatWeaponType
{
	ROCKET_01,
	ROCKET_02,
	ROCKET_03,
	ROCKET_04,
	ROCKET_05
}
