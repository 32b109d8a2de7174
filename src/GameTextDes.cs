/// <summary>
/// Game texts in the current language.
/// </summary>
public class GameTextDes
{
	public static readonly GameTextDes Instance = new GameTextDes();

	public string text_tile_mission
	{
		get
		{
			return Localization.Get("text_tile_mission");
		}
	}
}
