/// <summary>
/// One car's upgrade levels gathered in one property.
/// </summary>
public class CarProperty
{
	public int carIndex;
	public int[] levels;
}
