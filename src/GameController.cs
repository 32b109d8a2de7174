/*
 * Holds the game's fixed tuning tables, such as mission layouts, rewards, prices and unlock
 * missions, together with the progression and scene-routing logic that reads them. The player's
 * changing state lives in GameData, reached directly or through the wrapper properties at the end.
 * init runs its body only once and loads GameData there. completeCurrentMission updates the
 * unlock, star and current-mission records; loadNextScene turns chapterMissionData into a scene
 * number in nextLevel, which loadingSceneToNextScene passes to Application.LoadLevel. Purchase
 * results arrive in onSuccessBuyMoney, which either grants a bundle through the Upgrade helpers or
 * credits coins.
 */
using System;
using UnityEngine;

/// <summary>
/// Every member is static, so all callers share one copy of each table, flag and index.
/// </summary>
public class GameController
{
	/// <summary>
	/// CHAPTER_AMOUNTS × CHAPTER_MISSION_AMOUNTS = 8 × 10 = 80, the entry count of
	/// chapterMissionData, missionBonusList and missionNightModeList.
	/// </summary>
	public const int CHAPTER_AMOUNTS = 8;

	public const int CHAPTER_MISSION_AMOUNTS = 10;

	/// <summary>
	/// Matches the five entries of dailyBonusMoneyList.
	/// </summary>
	public const int DAILY_BONUS_CICLE = 5;

	/// <summary>
	/// Used as the exclusive upper bound of UnityEngine.Random.Range(int, int), so random gunner
	/// and highway layout indexes fall in 0..3.
	/// </summary>
	public const int G_SCENE_AMOUNTS = 4;

	public const int H_SCENE_AMOUNTS = 4;

	public const int LIMITED_TIME_OFFER_AMOUNTS = 1;

	public const int lotteryOnceMorePrice = 3600;

	public const int PROPERTY_LEVEL_AMOUNTS = 6;

	public const int RATE_COUNT = 5;

	/// <summary>
	/// Compared against GameData.unlockedMission in isRocketCarportUnlocked. loadCarportScene and
	/// loadNextScene also assign it to nextLevel as a scene number, where 2 is the same value as
	/// SCENE_LOADING.
	/// </summary>
	public const int RocketCarportUnlockedMission = 2;//现在被解除锁定的关卡数量

	public const int saveMeBasePrice = 200;

	/// <summary>
	/// These are the scene numbers written to nextLevel. Gunner scenes take SCENE_GUNNER_START +
	/// G_SceneIndex, so layouts 0..3 load scenes 4..7, and every highway layout shares scene 3.
	/// </summary>
	public const int SCENE_CARPORT = 1;//情景目录

	public const int SCENE_GUNNER_START = 4;

	public const int SCENE_HIGH_WAY = 3;

	public const int SCENE_LOADING = 2;

	public const int SCENE_MENU = 0;

	public const int speedUpBasePrice = 1500;

	public const int speedUpBasePrice_factor_b = 500;

	public static int[] CarUnlockPriceList;

	public static int[] GunUnlockpricelist;

	public static int[] RocketUnlockpriccelist;

	public static bool isHmode;

	/// <summary>
	/// Parallel to carNameList and compared by isEquipmentUnlocked. The -1 at index 0 makes
	/// lockMission + 1 equal 0, which matches only a currentUnlockMission of 0.
	/// </summary>
	public static int[] carMissionLockList;

	public static string[] carNameList;

	public static int[] carPriceList;

	public static int[] carPriceList_LockedExtra;

	/// <summary>
	/// Filled in the static constructor as a 5 × 5 × 3 table. Within each outer block every later
	/// row is a whole multiple of the first row; for example, block 0 goes 800, 1600, 2400, 3200,
	/// 4000.
	/// </summary>
	public static int[,,] carUpgradePriceList;

	/// <summary>
	/// One entry per mission, 80 in all, ten per chapter. Values 0..3 are gunner layouts and 4..7
	/// are highway layouts (H_SceneIndex = value − 4). For example, mission 3 holds 6, so it loads
	/// the highway scene with H_SceneIndex 2.
	/// </summary>
	private static int[] chapterMissionData = new int[]
	{
		0,
		4,
		1,
		6,
		0,
		4,
		1,
		0,
		6,
		1,
		5,
		0,
		6,
		2,
		4,
		0,
		6,
		1,
		4,
		2,
		4,
		2,
		7,
		1,
		5,
		3,
		5,
		2,
		6,
		2,
		7,
		3,
		5,
		0,
		6,
		3,
		4,
		2,
		7,
		1,
		7,
		2,
		5,
		3,
		4,
		0,
		7,
		3,
		6,
		1,
		5,
		3,
		6,
		0,
		7,
		2,
		4,
		1,
		5,
		3,
		4,
		1,
		7,
		3,
		5,
		2,
		6,
		0,
		7,
		3,
		5,
		2,
		6,
		0,
		7,
		3,
		4,
		1,
		5,
		2
	};

	/// <summary>
	/// One threshold per chapter, rising, with chapter 0 at 0; entry n is read for chapter n.
	/// </summary>
	public static int[] chapterUnlockNeedStarCount = new int[]
	{
		0,
		10,
		23,
		52,
		65,
		89,
		97,
		100
	};

	/// <summary>
	/// Holds the mission just finished, set at the start of completeCurrentMission before
	/// missionIndex moves on; isFinnalMission reads this value, not missionIndex.
	/// </summary>
	private static int currentMission;

	/// <summary>
	/// Grows in steps of 3000 per day of the five-day cycle: day index 4 gives 15000.
	/// </summary>
	public static int[] dailyBonusMoneyList = new int[]
	{
		3000,
		6000,
		9000,
		12000,
		15000
	};

	/// <summary>
	/// Cleared by completeCurrentMission and then set again by updateEndGameUnlockHint only when a
	/// new mission is unlocked.
	/// </summary>
	public static string endGameUnlockHint = string.Empty;

	public static string endGameUnlockHint_Car;

	public static string endGameUnlockHint_Gun;

	public static string endGameUnlockHint_Level;

	public static string endGameUnlockHint_Rocket;

	/// <summary>
	/// Set by loadNextScene before nextLevel is chosen, so the gunner or highway scene can read
	/// which layout to use.
	/// </summary>
	public static int G_SceneIndex;

	public static GameMode gameMode;

	public static int gameOverCount;

	public static int[] gunMissionLockList;

	public static string[] gunNameList;

	public static int[] gunPriceList;

	public static int[] gunPriceList_LockedExtra;

	/// <summary>
	/// A 5 × 5 × 8 table set in the static constructor. Columns 0, 3, 4 and 7 are zero in every
	/// row, and each row of a block is a multiple of its first row.
	/// </summary>
	public static int[,,] gunUpgradePriceList;

	public static int H_SceneIndex;

	public static bool isAddTutorial = true;

	public static bool isAndroidPlatform;

	public static bool isDirectToOver;

	public static bool isDirectToOver_Win = true;

	public static bool isHomePressPauseGame = true;

	/// <summary>
	/// Makes init run its setup only on the first call, so later calls leave the loaded data
	/// unchanged.
	/// </summary>
	private static bool isInit;

	public static bool isLog = false;

	public static bool isLogWarning = true;

	public static bool isParseData = true;

	public static bool isParseFromFileStream;

	public static bool isPropertyGetFromDataStore = true;

	public static bool isResult3stars = true;

	public static bool isSaveData = true;

	/// <summary>
	/// Base unit price per prop row; itemPriceList equals these times the buy counts, with
	/// discounts on larger packs.
	/// </summary>
	public static double[] propsingleprice = new double[]{4000,3600,2400};
	public static int[,] itemBuyCountList = new int[3,3]{{5,10,20},{5,10,20},{5,10,20}};
	/// <summary>
	/// Each row is unit price × count, with 5% off the 10-pack and 10% off the 20-pack. Row 0: 4000
	/// × 5 = 20000; 4000 × 10 = 40000 → 38000; 4000 × 20 = 80000 → 72000.
	/// </summary>
	public static int[,] itemPriceList = new int[3,3]{{20000,38000,72000},{18000,34200,64800},{12000,22800,43200}};
	public static int limitedTimeOfferIndex;

	/// <summary>
	/// The static constructor assigns these three limited-offer tables again with the same values,
	/// so a change here alone is overwritten when the constructor runs.
	/// </summary>
	public static int[,] limitedTimeOfferItemCountList = new int[,]
	{
		{
			45,
			50,
			75
		}
	};

	/// <summary>
	/// 108000 is 60% of the 180000 in the _Old table beside it.
	/// </summary>
	public static int[,] limitedTimeOfferItemPriceList = new int[,]
	{
		{
			108000,
			108000,
			108000
		}
	};
	 

	public static int[,] limitedTimeOfferItemPriceList_Old = new int[,]
	{
		{
			180000,
			180000,
			180000
		}
	};

	/// <summary>
	/// Parallel to GameData.hasLimitedTimeOfferShowedList. Index i also names row i of the
	/// limited-offer tables, which hold one row, matching this single entry.
	/// </summary>
	public static int[] limitedTimeOfferShowMissionList = new int[]
	{
		4
	};

	public static int mainMenuOutMode;

	/// <summary>
	/// Eighty rewards in mission order, ten per chapter, so mission m's reward is entry m.
	/// </summary>
	public static int[] missionBonusList = new int[]//计算任务奖励
	{
		100,//第一大行为一个章节
		200,
		300,
		400,
		500,
		600,
		700,
		800,
		900,
		1000,
		800,
		850,
		900,
		950,
		1000,
		1050,
		1100,
		1150,
		1350,
		1500,
		1300,
		1350,
		1400,
		1450,
		1500,
		1550,
		1600,
		1650,
		1850,
		2000,
		1800,
		1850,
		1900,
		1950,
		2000,
		2250,
		2100,
		2150,
		2350,
		2500,
		2300,
		2350,
		2400,
		2450,
		2500,
		2750,
		2600,
		2650,
		2850,
		3000,
		2800,
		2850,
		2900,
		2950,
		3000,
		3250,
		3100,
		3150,
		3350,
		3500,
		3300,
		3350,
		3400,
		3500,
		3550,
		3650,
		3650,
		3800,
		3900,
		4000,
		3800,
		3850,
		3900,
		3950,
		4000,
		4050,
		4100,
		4150,
		4200,
		4250
	};

	/// <summary>
	/// Nights start at missions 7 and 8 and recur as a pair every six missions (13–14, 19–20, …),
	/// ending with mission 79 alone.
	/// </summary>
	public static bool[] missionNightModeList = new bool[]
	{
		false,
		false,
		false,
		false,
		false,
		false,
		false,
		true,
		true,
		false,
		false,
		false,
		false,
		true,
		true,
		false,
		false,
		false,
		false,
		true,
		true,
		false,
		false,
		false,
		false,
		true,
		true,
		false,
		false,
		false,
		false,
		true,
		true,
		false,
		false,
		false,
		false,
		true,
		true,
		false,
		false,
		false,
		false,
		true,
		true,
		false,
		false,
		false,
		false,
		true,
		true,
		false,
		false,
		false,
		false,
		true,
		true,
		false,
		false,
		false,
		false,
		true,
		true,
		false,
		false,
		false,
		false,
		true,
		true,
		false,
		false,
		false,
		false,
		true,
		true,
		false,
		false,
		false,
		false,
		true
	};

	/// <summary>
	/// Scene number stored by the load methods and later passed to Application.LoadLevel in
	/// loadingSceneToNextScene.
	/// </summary>
	public static int nextLevel;

	/// <summary>
	/// When set, onSuccessBuyMoney hands the coin amount to it instead of adding and saving the
	/// coins itself.
	/// </summary>
	public static GameController.OnBuyMoney onBuyMoney;

	/// <summary>
	/// Parallel to GameData.hasMissionRateList: entry i records whether the prompt for mission
	/// rateHintMissionList[i] was already used.
	/// </summary>
	public static int[] rateHintMissionList = new int[]
	{
		2,
		11,
		17,
		25,
		35
	};

	public static int[] rocketMissionLockList;

	public static string[] rocketNameList;

	/// <summary>
	/// This table and rocketRangeStars each hold every rating 1..5 exactly once, one per rocket.
	/// </summary>
	public static int[] rocketPowerStars = new int[]
	{
		1,
		3,
		2,
		5,
		4
	};

	public static int[] rocketPriceList;

	public static int[] rocketPriceList_LockedExtra;

	public static int[] rocketRangeStars = new int[]
	{
		3,
		2,
		4,
		1,
		5
	};

	/// <summary>
	/// A 5 × 5 × 8 table set in the static constructor. Most blocks scale by the row number, but
	/// block 2 rises by a fixed step instead: 1800, 2400, 3000, 3600, 4200.
	/// </summary>
	public static int[,,] rocketUpgradePriceList;

	public static bool willAutoShowLimitedTimeOffer;

	public static bool willAutoShowRateDialog;

	public static int[] car_machinegun_stars = new int[]//给机枪分级
	{
		1,
		2,
		3,
		4,
		5
	};

	/// <summary>
	/// The level the Upgrade…Max helpers write into every level slot they touch.
	/// </summary>
	public static int MAX_LV_ITEM = 5;

	//构造函数
	static GameController()
	{
		//【车】

		GameController.isHmode = false;

		// Static field initializers run before this constructor body, so every value assigned here
		// replaces the one declared at its field.
		GameController.CarUnlockPriceList = new int[]
		{
			0,
			12,
			13,
			14,
			15
		};

		//【炮】
		GameController.GunUnlockpricelist = new int[]
		{
			0,
			12,
			13,
			14,
			15
		};

		//【炮塔】
		GameController.RocketUnlockpriccelist = new int[]
		{
			0,
			12,
			13,
			14,
			15
		};


		GameController.limitedTimeOfferItemPriceList_Old = new int[,] { { 180000, 180000, 180000 } };

		GameController.limitedTimeOfferItemPriceList = new int[,] { { 108000, 108000, 108000 } };


		GameController.limitedTimeOfferItemCountList = new int[,] { { 45, 50, 75 } };

		//【汽车名字】
		GameController.carNameList = new string[]
		{
			"_car01",
			"_car02",
			"_car03",
			"_car04",
			"_car05"
		};

		//【枪名字】
		GameController.gunNameList = new string[]
		{
			"_gun01",
			"_gun02",
			"_gun03",
			"_gun04",
			"_gun05"
		};

		//【炮塔名字】
		GameController.rocketNameList = new string[]
		{
			"_rocket01",
			"_rocket02",
			"_rocket03",
			"_rocket04",
			"_rocket05"
		};

		//【汽车序号】
		GameController.carMissionLockList = new int[]
		{
			-1,//获得的不用
			13,
			27,
			41,
			57
		};

		//【枪械序号】
		GameController.gunMissionLockList = new int[]
		{
			-1,//获得的不用
			10,
			22,
			32,
			44
		};

		//【炮塔序号】
		GameController.rocketMissionLockList = new int[]
		{
			1,
			14,
			24,
			34,
			48
		};

		//【汽车价格】
		GameController.carPriceList = new int[]
		{
			0,//获得的不用
			20000,
			64000,
			160000,
			300000
		};



		// Each locked-extra entry is half the base price for cars and guns (20000 → 10000, 150000
		// → 75000). The rocket extras halve prices 1..4 (15000 → 7500), while index 0 stays 0
		// against a base price of 5000.
		GameController.carPriceList_LockedExtra = new int[]
		{
			0,
			10000,
			32000,
			80000,
			150000
		};

		//【枪价格】
		GameController.gunPriceList = new int[]
		{
			0,
			12000,
			36000,
			72000,
			150000
		};

		//【枪的额外价格】
		GameController.gunPriceList_LockedExtra = new int[]
		{
			0,
			6000,
			18000,
			36000,
			75000
		};

		//【炮的价格】
		GameController.rocketPriceList = new int[]
		{
			5000,
			15000,
			30000,
			60000,
			120000
		};

		//【炮的额外价格】
		GameController.rocketPriceList_LockedExtra = new int[]
		{
			0,
			7500,
			15000,
			30000,
			60000
		};

		//【升级车的价格】
		GameController.carUpgradePriceList = new int[,,]
		{
			{
				{
					800,
					800,
					400
				},
				{
					1600,
					1600,
					800
				},
				{
					2400,
					2400,
					1200
				},
				{
					3200,
					3200,
					1600
				},
				{
					4000,
					4000,
					2000
				}
			},
			{
				{
					1600,
					1600,
					800
				},
				{
					3200,
					3200,
					1600
				},
				{
					4800,
					4800,
					2400
				},
				{
					6400,
					6400,
					3200
				},
				{
					8000,
					8000,
					4000
				}
			},
			{
				{
					4800,
					4800,
					2400
				},
				{
					9600,
					9600,
					4800
				},
				{
					14400,
					14400,
					7200
				},
				{
					19200,
					19200,
					9600
				},
				{
					24000,
					24000,
					12000
				}
			},
			{
				{
					12000,
					12000,
					6000
				},
				{
					24000,
					24000,
					12000
				},
				{
					36000,
					36000,
					18000
				},
				{
					48000,
					48000,
					24000
				},
				{
					60000,
					60000,
					30000
				}
			},
			{
				{
					20000,
					20000,
					10000
				},
				{
					40000,
					40000,
					20000
				},
				{
					60000,
					60000,
					30000
				},
				{
					80000,
					80000,
					40000
				},
				{
					100000,
					100000,
					50000
				}
			}
		};

		//【升级枪的价格】
		GameController.gunUpgradePriceList = new int[,,]
		{
			{
				{
					0,
					150,
					450,
					0,
					0,
					300,
					100,
					0
				},
				{
					0,
					300,
					900,
					0,
					0,
					600,
					200,
					0
				},
				{
					0,
					450,
					1350,
					0,
					0,
					900,
					300,
					0
				},
				{
					0,
					600,
					1800,
					0,
					0,
					1200,
					400,
					0
				},
				{
					0,
					750,
					2250,
					0,
					0,
					1500,
					500,
					0
				}
			},
			{
				{
					0,
					300,
					900,
					0,
					0,
					600,
					200,
					0
				},
				{
					0,
					600,
					1800,
					0,
					0,
					1200,
					400,
					0
				},
				{
					0,
					900,
					2700,
					0,
					0,
					1800,
					600,
					0
				},
				{
					0,
					1200,
					3600,
					0,
					0,
					2400,
					800,
					0
				},
				{
					0,
					1500,
					4500,
					0,
					0,
					3000,
					1000,
					0
				}
			},
			{
				{
					0,
					900,
					2700,
					0,
					0,
					1800,
					600,
					0
				},
				{
					0,
					1800,
					5400,
					0,
					0,
					3600,
					1200,
					0
				},
				{
					0,
					2700,
					8100,
					0,
					0,
					5400,
					1800,
					0
				},
				{
					0,
					3600,
					10800,
					0,
					0,
					7200,
					2400,
					0
				},
				{
					0,
					4500,
					13500,
					0,
					0,
					9000,
					3000,
					0
				}
			},
			{
				{
					0,
					1800,
					5400,
					0,
					0,
					3600,
					1200,
					0
				},
				{
					0,
					3600,
					10800,
					0,
					0,
					7200,
					2400,
					0
				},
				{
					0,
					5400,
					16200,
					0,
					0,
					10800,
					3600,
					0
				},
				{
					0,
					7200,
					21600,
					0,
					0,
					14400,
					4800,
					0
				},
				{
					0,
					9000,
					27000,
					0,
					0,
					18000,
					6000,
					0
				}
			},
			{
				{
					0,
					3750,
					11250,
					0,
					0,
					7500,
					2500,
					0
				},
				{
					0,
					7500,
					22500,
					0,
					0,
					15000,
					5000,
					0
				},
				{
					0,
					11250,
					33750,
					0,
					0,
					22500,
					7500,
					0
				},
				{
					0,
					15000,
					45000,
					0,
					0,
					30000,
					10000,
					0
				},
				{
					0,
					18750,
					56250,
					0,
					0,
					37500,
					12500,
					0
				}
			}
		};

		//【升级炮塔的价格】
		GameController.rocketUpgradePriceList = new int[,,]
		{
			{
				{
					360,
					0,
					600,
					120,
					0,
					120,
					0,
					0
				},
				{
					720,
					0,
					1200,
					240,
					0,
					240,
					0,
					0
				},
				{
					1080,
					0,
					1800,
					360,
					0,
					360,
					0,
					0
				},
				{
					1440,
					0,
					2400,
					480,
					0,
					480,
					0,
					0
				},
				{
					1800,
					0,
					3000,
					600,
					0,
					600,
					0,
					0
				}
			},
			{
				{
					500,
					375,
					1125,
					0,
					500,
					0,
					0,
					0
				},
				{
					1000,
					750,
					2250,
					0,
					1000,
					0,
					0,
					0
				},
				{
					1500,
					1125,
					3375,
					0,
					1500,
					0,
					0,
					0
				},
				{
					2000,
					1500,
					4500,
					0,
					2000,
					0,
					0,
					0
				},
				{
					2500,
					1875,
					5625,
					0,
					2500,
					0,
					0,
					0
				}
			},
			{
				{
					1800,
					0,
					4500,
					0,
					1800,
					0,
					0,
					900
				},
				{
					2400,
					0,
					6000,
					0,
					2400,
					0,
					0,
					1200
				},
				{
					3000,
					0,
					7500,
					0,
					3000,
					0,
					0,
					1500
				},
				{
					3600,
					0,
					9000,
					0,
					3600,
					0,
					0,
					1800
				},
				{
					4200,
					0,
					10500,
					0,
					4200,
					0,
					0,
					2100
				}
			},
			{
				{
					2000,
					2000,
					5000,
					1000,
					0,
					0,
					0,
					0
				},
				{
					4000,
					4000,
					10000,
					2000,
					0,
					0,
					0,
					0
				},
				{
					6000,
					6000,
					15000,
					3000,
					0,
					0,
					0,
					0
				},
				{
					8000,
					8000,
					20000,
					4000,
					0,
					0,
					0,
					0
				},
				{
					10000,
					10000,
					25000,
					5000,
					0,
					0,
					0,
					0
				}
			},
			{
				{
					4000,
					0,
					9000,
					4000,
					0,
					0,
					0,
					3000
				},
				{
					8000,
					0,
					18000,
					8000,
					0,
					0,
					0,
					6000
				},
				{
					12000,
					0,
					27000,
					12000,
					0,
					0,
					0,
					9000
				},
				{
					16000,
					0,
					36000,
					16000,
					0,
					0,
					0,
					12000
				},
				{
					20000,
					0,
					45000,
					20000,
					0,
					0,
					0,
					15000
				}
			}
		};

		// Leaves the end-game hint empty until updateEndGameUnlockHint sets it.
		GameController.endGameUnlockHint = string.Empty;
	}

	/// <summary>
	/// Only changes the in-memory counts; the callers shown here call GameData.saveAllData
	/// afterwards.
	/// </summary>
	public static void AddItems(int _hp_num,int _mine_num,int _grenade_num)
	{
		GameData.healthBags += _hp_num;
		GameData.landmines += _mine_num;
		GameData.handGrenades += _grenade_num;
	}

	public static void GoldGift()
	{
		// Index 4 is the last of the five entries in each name list.
		GameData.boughtCarList[4] = true;
		GameData.boughtGunList[4] = true;
		GameData.boughtRocketList[4] = true;

		GameData.currentCarType = 4;
		GameData.currentGunType = 4;
		GameData.currentRocketType = 4;
		GameData.money += 300000;

		AddItems (10, 10, 10);

		// Saving happens before the PlayerPrefs flag and the live switcher calls, so the granted
		// money, items and equipment are already stored when those run.
		GameData.saveAllData ();

		PlayerPrefs.SetInt ("GoldBag", 1);//金包购买标识 1表示已购买 0表示未购买

		//切换到新装备
		P_CarSwitcher.Instance.SwitchToSpecCar (GameData.currentCarType);
		// Both weapon switchers receive the same gun type.
		P_WeaponSwitcher.Instance.SwtichToSpeci (GameData.currentGunType);
		P_WeaponSwitcher.Instance2.SwtichToSpeci (GameData.currentGunType);
	}

	public static void CrazyGift()
	{
		GameData.money += 100000;
		AddItems (10, 10, 10);
		GameData.saveAllData ();
	}

	public static void UpgradeAllCarMaxLevel()
	{
		// Only columns 0..2 are set, matching the three per-level columns of carUpgradePriceList.
		for (int i = 0; i < GameData.carLevelList.GetLength(0); i++) {
			GameData.carLevelList [i, 0] = GameController.MAX_LV_ITEM;
			GameData.carLevelList [i, 1] = GameController.MAX_LV_ITEM;
			GameData.carLevelList [i, 2] = GameController.MAX_LV_ITEM;
		}

		GameData.saveAllData ();
		PlayerPrefs.SetInt ("UPCAR", 1);//升级车 1表示已购买 0表示未购买
		// The PlayerPrefs flag is written before the store refresh, so updatePropBtn can read the
		// new state.
		UIStore.instance.updatePropBtn ();
	}
		
	public static void UpgradeAllWeaponMaxLv()//枪炮
	{
		// Each helper saves GameData on its own, so the flag below is written after both level
		// tables are stored.
		UpgradeAllGunMaxLv ();
		UpgradeAllRocketMaxLv ();
		PlayerPrefs.SetInt ("UPWEAPON", 1);//枪炮升级
		UIStore.instance.updatePropBtn ();
	}

	public static void UpgradeAllRocketMaxAmounts()//炮弹数量
	{
		// Changes only two PlayerPrefs flags; no GameData value or save is involved.
		PlayerPrefs.SetInt ("RocketAmount", 1);//炮弹数量加成 1表示已购买 0表示未购买
		PlayerPrefs.SetInt ("BULLETENDLESS", 1);//炮弹无限加成
		UIStore.instance.updatePropBtn ();
	}

	public static void UpgradeAllGunMaxLv()//枪全部满级
	{
		// Unlike the car helper, this covers every column through GetLength(1), eight wide if it
		// matches gunUpgradePriceList.
		for (int i = 0; i < GameData.gunLevelList.GetLength (0); i++) {
			for (int j = 0; j < GameData.gunLevelList.GetLength(1); j++) {
				GameData.gunLevelList[i,j] = GameController.MAX_LV_ITEM;
			}
		}

		GameData.saveAllData ();
	}

	public static void UpgradeAllRocketMaxLv()//炮全部满级
	{
		for (int i = 0; i <GameData.rocketLevelList.GetLength (0); i++) {
			for (int j = 0; j < GameData.rocketLevelList.GetLength(1); j++) {
				GameData.rocketLevelList[i,j] = GameController.MAX_LV_ITEM;
			}
		}

		GameData.saveAllData ();
	}

	public static void buyMoney(int index)
	{
		Platform.callBilling(index);
	}

	/// <summary>
	/// Marks the first unshown rate prompt that matches this mission and sets willAutoShowRateDialog
	/// for it.
	/// </summary>
	public static void checkShoShowRateDialog(int mission)
	{
		// Cleared first so that a true left over from an earlier mission does not carry into this
		// one.
		GameController.willAutoShowRateDialog = false;
		for (int i = 0; i < GameController.rateHintMissionList.Length; i++)
		{
			// The break makes a mission that is listed twice use up only one unused slot per call.
			if (GameController.rateHintMissionList[i] == mission && !GameData.hasMissionRateList[i])
			{
				GameController.willAutoShowRateDialog = true;
				GameData.hasMissionRateList[i] = true;
				break;
			}
		}
	}

	/// <summary>
	/// Unlike the rate check, this never sets willAutoShowLimitedTimeOffer back to false; it only
	/// turns it on.
	/// </summary>
	public static void checkShowLimitedTimeOffer(int mission)
	{
		for (int i = 0; i < GameController.limitedTimeOfferShowMissionList.Length; i++)
		{
			if (GameController.limitedTimeOfferShowMissionList[i] == mission && !GameData.hasLimitedTimeOfferShowedList[i])
			{
				GameController.willAutoShowLimitedTimeOffer = true;
				GameData.hasLimitedTimeOfferShowedList[i] = true;
				GameController.limitedTimeOfferIndex = i;
				// The purchase flags are reset after the offer is started, so every item of the
				// new offer starts unbought.
				Platform.startTimeLimitedOffer();
				for (int j = 0; j < GameData.currentLimitedTimeOfferBoughtList.Length; j++)
				{
					GameData.currentLimitedTimeOfferBoughtList[j] = false;
				}
				break;
			}
		}
	}

	public static void completeCurrentMission(int starCount)
	{
		// Records the mission being finished before missionIndex advances below.
		GameController.currentMission = missionIndex;
		GameController.endGameUnlockHint = string.Empty;

		//先解锁后续关卡
		if (GameData.unlockedMission == missionIndex)
		{
			Platform.flurryEvent_onUnlockMission(GameData.unlockedMission, (int)GameQuality.qualityLevel);
			GameData.unlockedMission++;
			updateEndGameUnlockHint(GameData.unlockedMission);//刷新解锁提示
		}

		//统计通关星数
		if (GameData.missionStarList[missionIndex] < starCount)
		{
			GameData.missionStarList[missionIndex] = starCount;
		}

		// The limit is the table length of 80, so finishing mission 79 moves the index to 80.
		if (missionIndex < GameController.chapterMissionData.Length)
		{
			missionIndex++;
		}
	}

	public static int getCareerLevel()
	{
		return missionIndex;//返回关卡值
	}

	public static CarProperty getCarPorperty(int carIndex)
	{
		//通过传入值得到数据的一行，对整一行的等级进行集中整合为一个数据
		return PropertyData.getAllCarProperty(carIndex, MathHelper.get2DArrayLine<int>(GameData.carLevelList, carIndex));
	}

	public static int getChapterIndex()
	{
		// Integer division: mission 23 → chapter 2.
		return GameController.missionIndex / GameController.CHAPTER_MISSION_AMOUNTS;
	}

	public static CarProperty getCurrentCarProperty()
	{
		return PropertyData.getAllCarProperty(GameData.currentCarType, MathHelper.get2DArrayLine<int>(GameData.carLevelList, GameData.currentCarType));
	}

	public static WeaponProperty getCurrentGunProperty()
	{
		return PropertyData.getAllGunProperty(GameData.currentGunType, MathHelper.get2DArrayLine<int>(GameData.gunLevelList, GameData.currentGunType));
	}

	public static WeaponProperty getCurrentRocketProperty()
	{
		return PropertyData.getAllRocketProperty(GameData.currentRocketType, MathHelper.get2DArrayLine<int>(GameData.rocketLevelList, GameData.currentRocketType));
	}

	public static int getGunnerLevelIndex()
	{
		// Counts gunner layouts (values < 4) up to and including the current mission, then
		// subtracts one to get a zero-based position. For missionIndex 2 (layouts 0, 4, 1) the
		// count is 2, so it returns 1; a highway mission gets the position of the last gunner
		// mission before it.
		int count = 0;
		for (int i = 0; i <= missionIndex; i++)
		{
			if (GameController.chapterMissionData[i] < SCENE_GUNNER_START)
			{
				count++;
			}
		}
		return count - 1;
	}

	public static WeaponProperty getGunProperty(int gunIndex)
	{
		return PropertyData.getAllGunProperty(gunIndex, MathHelper.get2DArrayLine<int>(GameData.gunLevelList, gunIndex));
	}

	public static int getHighwayLevelIndex()
	{
		// Mirror of getGunnerLevelIndex for layouts ≥ 4. At missionIndex 0, whose layout is 0, the
		// count stays 0 and the result is −1.
		int count = 0;
		for (int i = 0; i <= missionIndex; i++)
		{
			if (GameController.chapterMissionData[i] >= SCENE_GUNNER_START)
			{
				count++;
			}
		}
		return count - 1;
	}

	public static int getMissionStar(int _missionIndex)
	{
		return GameData.missionStarList[_missionIndex];
	}

	public static WeaponProperty getRocketProperty(GreatWeaponType type)
	{
		// Casts the enum to its int value, so GreatWeaponType values are used directly as rocket
		// row indexes.
		return PropertyData.getAllRocketProperty((int)type, MathHelper.get2DArrayLine<int>(GameData.rocketLevelList, (int)type));
	}

	public static WeaponProperty getRocketProperty(int rocketIndex)
	{
		return PropertyData.getAllRocketProperty(rocketIndex, MathHelper.get2DArrayLine<int>(GameData.rocketLevelList, rocketIndex));
	}

	public static int getSaveMePrice(int hasSaveMeCount)
	{
		// Grows by 5000 per earlier use: no uses → 10000, two uses → 20000.
		return 10000 + hasSaveMeCount * 5000;
	}


	public static int getUnlockedMission()
	{
		return GameData.unlockedMission;
	}

	public static bool hasCurrentMissionFreeLottery()
	{
		// Read with the same index that useCurrentMissionFreeLottery writes.
		return GameData.hasMissionFreeLotteryList[GameController.missionIndex];//指定索引对应的关卡是否被使用过免费抽奖
	}

	public static void init()
	{
		if (!GameController.isInit)//第一进去界面就执行，后续进入不在执行（防止数据的刷新）
		{
			GameController.isInit = true;
			// Order matters: GameData.init must finish before the loop below reads unlockedMission
			// and the shown-offer flags.
			Platform.init();
			GameController.isAndroidPlatform = (Application.platform == RuntimePlatform.Android);
			GameData.init();//数据的获取
			Platform.createBilling();//生成支付界面
			// Picks the first offer whose mission is already reached and has not been shown yet.
			// Only the index is set here; willAutoShowLimitedTimeOffer and the shown flag stay as
			// they are.
			for (int i = 0; i < GameController.limitedTimeOfferShowMissionList.Length; i++)//需要展示的不断时间优惠关卡表
			{
				if (GameController.limitedTimeOfferShowMissionList[i] <= GameData.unlockedMission && !GameData.hasLimitedTimeOfferShowedList[i])//已经过了且没有展示过
				{
					GameController.limitedTimeOfferIndex = i;
					break;
				}
			}
		}
	}

	public static bool isEndlessModeUnlocked()
	{
		return GameData.unlockedMission >= GameData.UNLOCK_ENDLESS_LV;//解锁无限模式的关卡
	}
//装备解锁
	private static bool isEquipmentUnlocked(bool[] boughtList, int[] missionLockList, int currentUnlockMission)
	{
		for (int i = 0; i < boughtList.Length; i++)
		{
			// An item counts as newly unlocked when it is not owned and its lock mission is the
			// one just completed. For example, gunMissionLockList[1] = 10 matches when
			// currentUnlockMission becomes 11. The first match returns immediately.
			if (!boughtList[i] && missionLockList[i] + 1 == currentUnlockMission)//枪械解锁关卡表+1表示他失败后展示的解锁信息
			{
				return true;
			}
		}
		return false;
	}

	public static bool isFinnalMission()
	{
		// With 80 entries, the final mission is reached once currentMission is 79 or more.
		return GameController.currentMission >= GameController.chapterMissionData.Length - 1;//到达最终关卡,数据结构用来做关卡索引的有80关
	}

	public static bool isHandLandItemUnlocked()
	{
		return GameData.unlockedMission >= 4;//大于等于第五关（只有在大于才会进入到下一关）
	}

	public static bool isMissionGunner(int mission)
	{
		// No range check: the mission index must lie in 0..79.
		return GameController.chapterMissionData[mission] < SCENE_GUNNER_START;
	}
//小推车
	public static bool isRocketCarportUnlocked()
	{
		return GameData.unlockedMission >= RocketCarportUnlockedMission;//外面已解锁关卡标志符
	}
 //进入车库场景
	public static void loadCarportScene()
	{
		// Falls back to SCENE_CARPORT (1) when fewer than two missions are unlocked; otherwise
		// nextLevel is 2.
		GameController.nextLevel = RocketCarportUnlockedMission;

		if (!GameController.isRocketCarportUnlocked())
		{
			GameController.nextLevel = SCENE_CARPORT;//未解锁小推车就只进入修改界面
		}
		// Only nextLevel carries the destination; the actual LoadLevel call happens in
		// loadingSceneToNextScene.
		UISwitcher.instance.loadScene(0);
	}

	public static void loadingSceneToNextScene()
	{
		Application.LoadLevel(GameController.nextLevel);
	}

	public static void loadMenuScene()
	{
		// 1 is the value SCENE_CARPORT holds.
		GameController.nextLevel = 1;
		UISwitcher.instance.loadScene(0);
	}
//进入到下一关的信息传递
	public static void loadNextScene()
	{
		int loadedLevel = Application.loadedLevel;
		// Leaving the carport when the rocket carport is unlocked goes to scene 2, whatever the
		// game mode.
		if (loadedLevel == SCENE_CARPORT && isRocketCarportUnlocked())
		{
			GameController.nextLevel = RocketCarportUnlockedMission;
		}
		else if (GameController.gameMode == GameMode.DEFAULT)//正常模式
		{
			// Mission 2 has layout 1, so G_SceneIndex becomes 1 and nextLevel 5. Mission 3 has
			// layout 6, so H_SceneIndex becomes 2 and nextLevel 3.
			int layout = GameController.chapterMissionData[GameController.missionIndex];//全局通关记录0,4,1,6，0
			if (layout >= SCENE_GUNNER_START)//公路场景
			{
				GameController.H_SceneIndex = layout - SCENE_GUNNER_START;
				GameController.nextLevel = SCENE_HIGH_WAY;
			}
			else//枪手场景
			{
				GameController.G_SceneIndex = layout;
				GameController.nextLevel = SCENE_GUNNER_START + GameController.G_SceneIndex;
			}
		}
		else if (GameController.gameMode == GameMode.ENDLESS_G_H)//不正常模式：无尽
		{
			// Alternates: from any gunner scene (number ≥ 4) the next is the highway, and from
			// anything else the next is a random gunner scene.
			if (loadedLevel >= SCENE_GUNNER_START)
			{
				GameController.H_SceneIndex = UnityEngine.Random.Range(0, H_SCENE_AMOUNTS);
				GameController.nextLevel = SCENE_HIGH_WAY;
			}
			else
			{
				GameController.G_SceneIndex = UnityEngine.Random.Range(0, G_SCENE_AMOUNTS);
				GameController.nextLevel = SCENE_GUNNER_START + GameController.G_SceneIndex;
			}
		}
		else if (GameController.gameMode == GameMode.ENDLESS_G)//不正常模式：无尽
		{
			GameController.G_SceneIndex = UnityEngine.Random.Range(0, G_SCENE_AMOUNTS);
			GameController.nextLevel = SCENE_GUNNER_START + GameController.G_SceneIndex;
		}
		else if (GameController.gameMode == GameMode.ENDLESS_H)//不正常模式：无尽
		{
			GameController.H_SceneIndex = UnityEngine.Random.Range(0, H_SCENE_AMOUNTS);
			GameController.nextLevel = SCENE_HIGH_WAY;
		}
		// Runs for every branch; a mode matching none of them keeps whatever nextLevel already
		// held.
		UISwitcher.instance.loadScene(0);
	}

	public static void onSuccessBuyMoney(int index)
	{
    
		// Indexes 6, 7 and 8 grant upgrade bundles and return early; every other index is looked
		// up in Platform.COINS_ADD.
		if (index == 6)
		{
			GameController.UpgradeAllCarMaxLevel();
			return;
		}
//车，枪，炮（最大等级额外按钮）
		if (index == 7)
		{
			GameController.UpgradeAllWeaponMaxLv();
			return;
		}

		//炮弹数量
		if (index == 8)
		{
			GameController.UpgradeAllRocketMaxAmounts();
			return;
		}
//金币根据索引添加
		int coins = Platform.COINS_ADD[index];
		// A subscriber takes over both crediting and saving; without one, the coins are added and
		// saved here.
		if (GameController.onBuyMoney != null)
		{
			GameController.onBuyMoney(coins);//自己玩家的更新
		}
		else
		{
			GameData.money += coins;
			GameData.saveAllData();
		}
	}

	public static void setCareerLevel(int index)
	{
		// Any value is stored as it is; later reads use it to index the 80-entry mission tables.
		missionIndex = index;
	}

	public static void updateEndGameUnlockHint(int currentUnlockMission)//刷新失败界面的提示信息（不会重复展示）
	{
		// The checks run in a fixed order: gun, then rocket, then car, then chapter start; only
		// the first match sets the hint. For currentUnlockMission 20 no item matches and 20 % 10
		// == 0, so the chapter text is used.
		if (isEquipmentUnlocked(GameData.boughtGunList, GameController.gunMissionLockList, currentUnlockMission))
		{
			GameController.endGameUnlockHint = Localization.Get("endGameUnlockHint_Gun");
		}
		else if (isEquipmentUnlocked(GameData.boughtRocketList, GameController.rocketMissionLockList, currentUnlockMission))
		{
			GameController.endGameUnlockHint = Localization.Get("endGameUnlockHint_Rocket");
		}
		else if (isEquipmentUnlocked(GameData.boughtCarList, GameController.carMissionLockList, currentUnlockMission))
		{
			GameController.endGameUnlockHint = Localization.Get("endGameUnlockHint_Car");
		}
		else if (currentUnlockMission % GameController.CHAPTER_MISSION_AMOUNTS == 0)
		{
			GameController.endGameUnlockHint = Localization.Get("text_aa") + Localization.Get("text_bb");
		}
	}

	public static void useCurrentMissionFreeLottery()
	{
		GameData.hasMissionFreeLotteryList[missionIndex] = true;//指定索引的免费状态更新为true(已使用)
	}

    //直接用全局的数据记录的升级值
	public static int[,] carLevelList
	{
		get
		{
			// Returns the GameData array itself, not a copy, so writes through this property
			// change the saved-state table.
			return GameData.carLevelList;
		}
	}

	public static int carType
	{
		get
		{
			return GameData.currentCarType;
		}
		set
		{
			GameData.currentCarType = value;
		}
	}

	public static int[,] gunLevelList
	{
		get
		{
			return GameData.gunLevelList;
		}
	}

	public static int gunType
	{
		get
		{
			return GameData.currentGunType;
		}
		set
		{
			GameData.currentGunType = value;
		}
	}

	/// <summary>
	/// Private view of GameData.currentMission, the mission to play next; this is separate from the
	/// currentMission field.
	/// </summary>
	private static int missionIndex
	{
		get
		{
			return GameData.currentMission;
		}
		set
		{
			GameData.currentMission = value;
		}
	}

	public static int[,] rocketLevelList
	{
		get
		{
			return GameData.rocketLevelList;
		}
	}

	public static int rocketType
	{
		get
		{
			return GameData.currentRocketType;
		}
		set
		{
			GameData.currentRocketType = value;
		}
	}

	/// <summary>
	/// Receives the coin amount from Platform.COINS_ADD for the purchase index.
	/// </summary>
	public delegate void OnBuyMoney(int money);
}
