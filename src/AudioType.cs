/// <summary>
/// Indexes AudioController.clips; MENU plays on music, others on sound.
/// </summary>
public enum AudioType
{
	MENU,
	GET_MONEY
}
