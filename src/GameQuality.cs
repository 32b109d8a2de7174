/// <summary>
/// Picks a quality level from the screen size the first time qualityLevel is read, then returns
/// that cached value.
/// </summary>
public class GameQuality
{
	private static QualityLevel _qualityLevel;
	private static bool isInit;

	public GameQuality()
	{
	}
	
	private static void calcQualityLevel()
	{
		int w = UnityEngine.Screen.width;
		int h = UnityEngine.Screen.height;
		// Uses the longer side: 1280x720 gives 1280, which is HIGH; 960x540 gives 960, which is
		// MIDDLE.
		int wh = w <= h ? h : w;
		if(wh < 800)
		{
			_qualityLevel = QualityLevel.LOW;
		}
		else if(wh < 1024)
		{
			_qualityLevel = QualityLevel.MIDDLE;
		}
		else
		{
			_qualityLevel = QualityLevel.HIGH;
		}
	}
	
	private static void init()
	{
		if(!isInit)
		{
			isInit = true;
			calcQualityLevel();
		}
	}
	
	public static QualityLevel qualityLevel
	{
		get
		{
			init();
			return _qualityLevel;
		}
	}
}
