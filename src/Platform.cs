using System;
using UnityEngine;

/// <summary>
/// The game's bridge to the ad and billing SDK (RiseSdk) and the analytics SDK (Umeng.GA), and
/// the daily-bonus calendar, whose days are saved through PlayerPrefs.
/// </summary>
public class Platform
{
	public const int AD_POS_TOP = 1;
	public const int AD_TYPE_BANNER = 0;

	private const string FULL_SCREEN_SMALL = "full_screen_small";
	private const string FEATURE_VIEW = "feature_view";

	/// <summary>
	/// Coins of billing ids 0 to 5; ids 6 to 8 are the upgrade packs.
	/// </summary>
	public static int[] COINS_ADD = new int[] { 20000, 50000, 120000, 300000, 800000, 2000000 };

	public static Platform instance = new Platform();

	/// <summary>
	/// Seconds the launch splash stays before the menu opens.
	/// </summary>
	public static float lanuchWaitTime = 2f;
	public static bool hasWaitFakeLoadingOver;
	public static bool isFakeLoadingShowing = true;
	public static bool isFeatureScreenShowing = true;
	public static bool hasMainMenuShowFullScreen;

	public int nextBonusDayNumber;

	public int lastClaimedDailyBonusDayNumber
	{
		get { return PlayerPrefs.GetInt("lastClaimedDailyBonusDayNumber", 0); }
		set { PlayerPrefs.SetInt("lastClaimedDailyBonusDayNumber", value); }
	}

	/// <summary>
	/// When the next bonus falls due; before the first claim, long ago.
	/// </summary>
	public DateTime nextBonusDate
	{
		get { return new DateTime(long.Parse(PlayerPrefs.GetString("nextBonusDate", "0"))); }
		set { PlayerPrefs.SetString("nextBonusDate", value.Ticks.ToString()); }
	}

	public static void init()
	{
		RiseSdk.Instance.Init();
	}

	public static void createBilling()
	{
		RiseSdk.Instance.InitBilling();
	}

	public static void callBilling(int index)
	{
		RiseSdk.Instance.Pay(index);
	}

	/// <summary>
	/// The 1-based bonus day: claims on following days go through the DAILY_BONUS_CICLE days
	/// again and again, and a missed day starts again at day 1.
	/// </summary>
	public static int getDailyBonusDay()
	{
		if (DateTime.Now >= instance.nextBonusDate.AddDays(1))
		{
			instance.nextBonusDayNumber = 1;
		}
		else
		{
			instance.nextBonusDayNumber = instance.lastClaimedDailyBonusDayNumber % GameController.DAILY_BONUS_CICLE + 1;
		}
		return instance.nextBonusDayNumber;
	}

	public static void disableFakeLoading()
	{
		isFakeLoadingShowing = false;
	}

	public static void disableFeatureScreen()
	{
		isFeatureScreenShowing = false;
	}

	public static void showFullScreenSmall()
	{
		RiseSdk.Instance.ShowAd(FULL_SCREEN_SMALL);
	}

	public static void showFullScreenSmallExit()
	{
		showFullScreenSmall();
	}

	public static bool willShowFullScreenSamll()
	{
		return RiseSdk.Instance.hasAd;
	}

	public static bool isFullScreenSmallShowing()
	{
		return RiseSdk.Instance.IsShowing(FULL_SCREEN_SMALL);
	}

	public static void hideFullScreenSmall()
	{
		RiseSdk.Instance.CloseAd(FULL_SCREEN_SMALL);
		if (UIExitGameDialog.instance != null)
		{
			UIExitGameDialog.instance.onPlatfomFullScreenSmallClosed();
		}
	}

	public static void showFeatureView()
	{
		RiseSdk.Instance.ShowAd(FEATURE_VIEW);
	}

	public static void hideFeatureView()
	{
		RiseSdk.Instance.CloseAd(FEATURE_VIEW);
	}

	public void ShowBanner(int pos, int type)
	{
		RiseSdk.Instance.ShowBanner(pos);
	}

	public void CloseBanner()
	{
		RiseSdk.Instance.CloseBanner();
	}

	/// <summary>
	/// Takes the ads down and writes the saved values before the game quits.
	/// </summary>
	public static void quitGame()
	{
		RiseSdk.Instance.CloseAd(FULL_SCREEN_SMALL);
		RiseSdk.Instance.CloseBanner();
		PlayerPrefs.Save();
	}

	public static void showMoreGames()
	{
		RiseSdk.Instance.ShowMore();
	}

	public static void rating()
	{
		RiseSdk.Instance.Rate();
	}

	public static void flurryEvent_onUnlockMission(int mission, int qualityLevel)
	{
		Umeng.GA.Event("unlock_mission", mission + "," + qualityLevel);
	}

	public static void flurryEvent_onDailyBonus(int day)
	{
		Umeng.GA.Event("daily_bonus", day.ToString());
	}

	public static void startTimeLimitedOffer()
	{
		Umeng.GA.Event("time_limited_offer", GameController.limitedTimeOfferIndex.ToString());
	}
}
