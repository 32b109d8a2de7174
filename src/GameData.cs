/*
 * Keeps the game's progress as static fields and copies them to and from PlayerPrefs in one sync
 * pass, which either writes every field or reads every field back. Both the static constructor and
 * init start from the first-start values, so a key missing on load leaves its default in place.
 * Arrays are stored one element per key, named by the field plus its index. Their lengths, fixed
 * by the constants here and in GameController, therefore decide which keys are read and written.
 */
using UnityEngine;

/// <summary>
/// The saved state of the game. init loads it, saveAllData saves it and resetData restores the
/// first-start values; each value is kept through PlayerPrefs under its own key.
/// </summary>
public class GameData
{
	public const int UNLOCK_ENDLESS_LV = 10;

	/// <summary>
	/// The one price of the store's coin-paid upgrades.
	/// </summary>
	public const int itemprice = 50000;

	/// <summary>
	/// Five of each kind: cars, guns and rockets. The bought lists and the rows of the three level
	/// tables all use this size.
	/// </summary>
	private const int EQUIPMENT_AMOUNTS = 5;
	/// <summary>
	/// Holds one star count and one free-lottery flag for every mission of every chapter.
	/// </summary>
	private const int MISSION_AMOUNTS = GameController.CHAPTER_AMOUNTS * GameController.CHAPTER_MISSION_AMOUNTS;

	public static int money;
	public static int healthBags;
	public static int landmines;
	public static int handGrenades;
	public static int unlockedMission;
	public static int currentMission;
	public static int currentCarType;
	public static int currentGunType;
	public static int currentRocketType;
	public static int remainRotateTableCount;
	public static bool hasFirstEnterGame;
	public static bool isMusicOn;
	public static bool isSoundOn;
	public static bool isHighwayButtonCtrl;

	public static bool[] boughtCarList;
	public static bool[] boughtGunList;
	public static bool[] boughtRocketList;
	public static int[,] carLevelList;
	public static int[,] gunLevelList;
	public static int[,] rocketLevelList;
	public static int[] missionStarList;
	public static bool[] hasMissionFreeLotteryList;
	public static bool[] hasMissionRateList;
	public static bool[] hasLimitedTimeOfferShowedList;
	public static bool[] currentLimitedTimeOfferBoughtList;

	static GameData()
	{
		// Fills the fields before any other call, so none of the arrays is null the first time it
		// is read.
		setFirstStartValues();
	}

	public static void init()
	{
		// Resets to defaults first, so a key absent from PlayerPrefs takes its first-start value
		// rather than whatever an earlier load left.
		setFirstStartValues();
		sync(false);
	}

	public static void saveAllData()
	{
		sync(true);
		PlayerPrefs.Save();
	}

	public static void resetData()
	{
		setFirstStartValues();
		// Writes the defaults out at once, so the reset holds after a restart.
		saveAllData();
	}

	/// <summary>
	/// Car 0 and gun 0 are owned from the start; everything else starts at nothing.
	/// </summary>
	private static void setFirstStartValues()
	{
		money = 0;
		healthBags = 0;
		landmines = 0;
		handGrenades = 0;
		unlockedMission = 0;
		currentMission = 0;
		currentCarType = 0;
		currentGunType = 0;
		currentRocketType = 0;
		remainRotateTableCount = 0;
		hasFirstEnterGame = false;
		isMusicOn = true;
		isSoundOn = true;
		isHighwayButtonCtrl = false;
		boughtCarList = new bool[EQUIPMENT_AMOUNTS];
		boughtGunList = new bool[EQUIPMENT_AMOUNTS];
		boughtRocketList = new bool[EQUIPMENT_AMOUNTS];
		boughtCarList[0] = true;
		boughtGunList[0] = true;
		// Each table has one row per item; cars have 4 columns and guns and rockets 8.
		carLevelList = new int[EQUIPMENT_AMOUNTS, 4];
		gunLevelList = new int[EQUIPMENT_AMOUNTS, 8];
		rocketLevelList = new int[EQUIPMENT_AMOUNTS, 8];
		missionStarList = new int[MISSION_AMOUNTS];
		hasMissionFreeLotteryList = new bool[MISSION_AMOUNTS];
		hasMissionRateList = new bool[GameController.RATE_COUNT];
		hasLimitedTimeOfferShowedList = new bool[GameController.LIMITED_TIME_OFFER_AMOUNTS];
		currentLimitedTimeOfferBoughtList = new bool[3];
	}

	/// <summary>
	/// Saves every value, or loads it with the value in memory as the default.
	/// </summary>
	private static void sync(bool save)
	{
		money = sync("money", money, save);
		healthBags = sync("healthBags", healthBags, save);
		landmines = sync("landmines", landmines, save);
		handGrenades = sync("handGrenades", handGrenades, save);
		unlockedMission = sync("unlockedMission", unlockedMission, save);
		currentMission = sync("currentMission", currentMission, save);
		currentCarType = sync("currentCarType", currentCarType, save);
		currentGunType = sync("currentGunType", currentGunType, save);
		currentRocketType = sync("currentRocketType", currentRocketType, save);
		remainRotateTableCount = sync("remainRotateTableCount", remainRotateTableCount, save);
		hasFirstEnterGame = sync("hasFirstEnterGame", hasFirstEnterGame, save);
		isMusicOn = sync("isMusicOn", isMusicOn, save);
		isSoundOn = sync("isSoundOn", isSoundOn, save);
		isHighwayButtonCtrl = sync("isHighwayButtonCtrl", isHighwayButtonCtrl, save);
		// Arrays are filled in place, so references to the lists held elsewhere stay valid after a
		// load.
		sync("boughtCarList", boughtCarList, save);
		sync("boughtGunList", boughtGunList, save);
		sync("boughtRocketList", boughtRocketList, save);
		sync("carLevelList", carLevelList, save);
		sync("gunLevelList", gunLevelList, save);
		sync("rocketLevelList", rocketLevelList, save);
		for (int i = 0; i < missionStarList.Length; i++)
		{
			missionStarList[i] = sync("missionStarList" + i, missionStarList[i], save);
		}
		sync("hasMissionFreeLotteryList", hasMissionFreeLotteryList, save);
		sync("hasMissionRateList", hasMissionRateList, save);
		sync("hasLimitedTimeOfferShowedList", hasLimitedTimeOfferShowedList, save);
		sync("currentLimitedTimeOfferBoughtList", currentLimitedTimeOfferBoughtList, save);
	}

	private static int sync(string key, int value, bool save)
	{
		if (save)
		{
			PlayerPrefs.SetInt(key, value);
			return value;
		}
		// The value in memory is the fallback, which is why init sets defaults before loading.
		return PlayerPrefs.GetInt(key, value);
	}

	private static bool sync(string key, bool value, bool save)
	{
		// Stored as 1 or 0; on load only 1 reads as true.
		return sync(key, value ? 1 : 0, save) == 1;
	}

	private static void sync(string key, bool[] list, bool save)
	{
		for (int i = 0; i < list.Length; i++)
		{
			list[i] = sync(key + i, list[i], save);
		}
	}

	private static void sync(string key, int[,] list, bool save)
	{
		for (int i = 0; i < list.GetLength(0); i++)
		{
			for (int j = 0; j < list.GetLength(1); j++)
			{
				// For example, gunLevelList row 2 column 5 uses key "gunLevelList2_5". The
				// underscore keeps (1,12) and (11,2) apart as "1_12" and "11_2".
				list[i, j] = sync(key + i + "_" + j, list[i, j], save);
			}
		}
	}
}
