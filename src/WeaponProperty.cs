/// <summary>
/// One gun's or rocket's upgrade levels gathered in one property.
/// </summary>
public class WeaponProperty
{
	public int weaponIndex;
	public int[] levels;
}
