/// <summary>
/// How UISwitcher.initUI brings in its first screen: at once, or revealed by the switch animation.
/// </summary>
public enum CommonUISwitchAnimType
{
	NULL,
	UP_DOWN_DOOR
}
