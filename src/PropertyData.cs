/// <summary>
/// Gathers the row of levels of one car, gun or rocket into one property.
/// </summary>
public class PropertyData
{
	public static CarProperty getAllCarProperty(int carIndex, int[] levels)
	{
		return new CarProperty { carIndex = carIndex, levels = levels };
	}

	public static WeaponProperty getAllGunProperty(int gunIndex, int[] levels)
	{
		return new WeaponProperty { weaponIndex = gunIndex, levels = levels };
	}

	public static WeaponProperty getAllRocketProperty(int rocketIndex, int[] levels)
	{
		return new WeaponProperty { weaponIndex = rocketIndex, levels = levels };
	}
}
