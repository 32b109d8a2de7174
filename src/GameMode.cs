/// <summary>
/// The career is the default mode: UIChapter sets CAREER and loadNextScene reads DEFAULT.
/// </summary>
public enum GameMode
{
	DEFAULT,
	ENDLESS_G_H,
	ENDLESS_G,
	ENDLESS_H,
	CAREER = DEFAULT
}
