/// <summary>
/// Three quality levels, ordered LOW, MIDDLE, HIGH as 0, 1 and 2.
/// </summary>
public enum QualityLevel
{
	LOW,
	MIDDLE,
	HIGH
}
