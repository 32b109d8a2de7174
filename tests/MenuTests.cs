/*
 * Plays the menu scene the way a player would. Game.Menu starts the host from a fresh save, then
 * taps, Escape presses and waits drive it, and each test reads Game.Current, the labels, GameData
 * and PlayerPrefs. Host.Tap returns false when nothing by that name can be tapped, which is how a
 * test proves a button is hidden or locked. Game.Levels shows scene changes, with 1 as the menu
 * scene and 0 as the scene passed on the way to another.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu scene's jobs, tapped through as a player would.
/// </summary>
public class MenuTests
{
	[Fact]
	public void LaunchShowsTheMainMenuAfterTheSplashWithTheMoneyAndTheMusic()
	{
		Game.Fresh();
		// With hasWaitFakeLoadingOver false the launch waits: after 1 s no screen is up, and after
		// lanuchWaitTime more the main menu is.
		Platform.hasWaitFakeLoadingOver = false;
		// Money set before Start must show in the head bar.
		GameData.money = 1234;
		Host.Start();
		Host.Wait(1);
		Assert.Null(Game.Current);
		Host.Wait(Platform.lanuchWaitTime);
		Assert.Same(UIMainMenu.instance, Game.Current);
		Assert.False(Platform.isFakeLoadingShowing || Platform.isFeatureScreenShowing);
		Assert.Equal("1234", UIHead.instance.uiGetter.txtMoney.text);
		Assert.True(UIHead.instance.uiGetter.gameObject.activeInHierarchy);
		Assert.True(AudioController.instance.musicSource.isPlaying);
		Assert.Equal("menu", AudioController.instance.musicSource.clip.name);
	}

	[Fact]
	public void OtherOutModesStackTheChapterMapOrTheModeListOverTheMainMenu()
	{
		// Out mode 1 stacks the chapter map over the main menu and mode 2 stacks the mode list.
		// Escape drops back to the main menu from either.
		Game.Menu(1);
		Assert.Same(UIChapter.instance, Game.Current);
		Assert.False(UIMainMenu.instance.gameObject.activeSelf);
		Host.Key(KeyCode.Escape);
		Assert.Same(UIMainMenu.instance, Game.Current);
		Game.Menu(2);
		Assert.Same(UIGameMode.instance, Game.Current);
		Assert.True(UIHead.instance.uiGetter.gameObject.activeInHierarchy);
		Host.Key(KeyCode.Escape);
		Assert.Same(UIMainMenu.instance, Game.Current);
	}

	[Fact]
	public void TheMainMenuOpensItsScreensAndTheDailyBonusOnlyWhenDue()
	{
		Game.Menu();
		string[] buttons = { "btPlay", "btStore", "btSetting", "btDailyBonus" };
		UIBase[] screens = { UIGameMode.instance, UIStore.instance, UISetting.instance, UIDailyBonus.instance };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Each screen is closed with backToLastUI so that the next button is tapped on the
			// main menu.
			Game.Tap(buttons[i]);
			Assert.Same(screens[i], Game.Current);
			Assert.True(screens[i].gameObject.activeSelf);
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
		// Opened from the menu, the setting screen is in the MENU_SETTING state.
		Assert.Equal(UISetting.ShowState.MENU_SETTING, UISetting.instance.showState);
		// A bonus date one hour ahead, re-read through refreshTitle, makes the daily bonus button
		// untappable.
		Platform.instance.nextBonusDate = DateTime.Now.AddHours(1);
		UIMainMenu.instance.refreshTitle();
		Assert.False(Host.Tap("btDailyBonus"));
	}

	[Fact]
	public void TheModeListOpensTheCareerAndStartsEndlessModesOnceUnlocked()
	{
		Game.Menu();
		Game.Tap("btPlay");
		// On a fresh save the endless mode buttons are locked, while the career button opens the
		// chapter map.
		Assert.False(Host.Tap("btEndlessG"));
		Game.Tap("btCareer");
		Assert.Same(UIChapter.instance, Game.Current);

		Game.Menu();
		GameData.unlockedMission = GameData.UNLOCK_ENDLESS_LV;
		Game.Tap("btPlay");
		// Endless H goes first to the garage, scene 2, and Play there goes to the highway. Out
		// mode 2 is left set, so the menu later opens on the mode list.
		Game.Tap("btEndlessH");
		Assert.Equal(GameMode.ENDLESS_H, GameController.gameMode);
		Assert.Equal(new[] { 1, 0, 2 }, Game.Levels(1));
		Game.Tap("btPlay");
		Assert.Equal(new[] { 2, 0, GameController.SCENE_HIGH_WAY }, Game.Levels(1));
		Assert.Equal(2, GameController.mainMenuOutMode);
	}

	[Fact]
	public void TheChapterMapShowsStarsLocksNightAndTheCurrentMissionAndPages()
	{
		Game.Menu();
		GameData.unlockedMission = 8;
		GameData.missionStarList[0] = 3;
		GameData.missionStarList[1] = 2;
		GameData.missionStarList[8] = 3;
		Game.Tap("btPlay");
		Game.Tap("btCareer");
		UIChapterGetter g = UIChapter.instance.uiGetter;
		// The count is 3 + 2 = 5, because the 3 stars at index 8, the current mission, are not
		// counted.
		Assert.Equal("5", g.txtStarCount.text);
		Assert.True(g.missionItems[0].imgStars[2].enabled);
		Assert.False(g.missionItems[1].imgStars[2].enabled);
		// Mission 9, past unlockedMission 8, shows this sprite and hides its number.
		Assert.Equal("94", g.missionItems[9].btMission.GetComponent<UIButton>().normalSprite);
		Assert.False(g.missionItems[9].txtNum.enabled);
		Assert.True(g.missionItems[7].imgNightMode.enabled);
		// The current mission 8 runs its alpha tween and mission 7 does not.
		Assert.True(g.missionItems[8].currentmission.GetComponent<TweenAlpha>().enabled);
		Assert.False(g.missionItems[7].currentmission.GetComponent<TweenAlpha>().enabled);
		Assert.False(Host.Tap("btLastChapter"));
		for (int chapter = 1; chapter <= 8; chapter++)
		{
			Game.Tap("btNextChapter");
			Host.Wait(1.1f);
		}
		// After eight pages, chapter 9 is the last one. Next no longer taps, and the list sits
		// eight screen widths left: -8 × 1280 = -10240 at the default width, checked to one
		// decimal.
		Assert.Equal("Chapter 9", g.txtChapter.text);
		Assert.False(Host.Tap("btNextChapter"));
		Assert.Equal(-8 * 1280f, g.chapterList.transform.localPosition.x, 1);
		Game.Tap("btBack");
		Assert.Same(UIGameMode.instance, Game.Current);
	}

	[Fact]
	public void AChapterWithoutEnoughStarsShowsTheHintAndLockedMissionsDoNothing()
	{
		Game.Menu(1);
		GameData.unlockedMission = 10;
		// show() is called again after raising unlockedMission to 10.
		UIChapter.instance.show();
		Game.Tap("btNextChapter");
		Host.Wait(1.1f);
		// On chapter 2 with no stars, mission1 opens the hint asking for 10 stars. bkbutton hides
		// it.
		Game.Tap("mission1");
		UIChapterGetter g = UIChapter.instance.uiGetter;
		Assert.True(g.tip.activeSelf);
		Assert.Equal("Collect 10 stars to open this chapter", g.txtHintCollectStar.text);
		Game.Tap("bkbutton");
		Assert.False(g.tip.activeSelf);
		// mission2 is locked, so no scene change follows and the chapter map stays up.
		Game.Tap("mission2");
		Assert.Equal(new[] { 1 }, Game.Levels(1));
		Assert.Same(UIChapter.instance, Game.Current);
	}

	[Fact]
	public void AnUnlockedMissionSetsTheCareerLevelAndLoadsItsSceneThroughTheTransitScene()
	{
		Game.Menu(1);
		GameData.unlockedMission = 1;
		UIChapter.instance.show();
		// Tapping mission2 sets career level 1, keeps out mode 1, logs the StartLevel event and
		// loads the highway through scene 0.
		Game.Tap("mission2");
		Assert.Equal(1, GameController.getCareerLevel());
		Assert.Equal(1, GameController.mainMenuOutMode);
		Assert.Contains("StartLevel:Mission2", Umeng.GA.events);
		Assert.Equal(new[] { 1, 0, GameController.SCENE_HIGH_WAY }, Game.Levels(1));
	}

	[Fact]
	public void AStoreCoinPackIsUnpaidUntilThePaymentSucceeds()
	{
		Game.Menu();
		GameData.money = 1000;
		Game.Tap("btStore");
		UIStoreGetter g = UIStore.instance.uiGetter;
		Assert.Equal("x120000", g.txtMoneyAddList[2].text);
		// Tapping buy pays nothing. Only RaisePaymentSuccess for pack 2 adds its 120000, giving
		// 1000 + 120000 = 121000, which is shown, saved and played as a sound.
		Game.Tap("btBuyList2");
		Assert.Equal(1000, GameData.money);
		RiseSdkListener.RaisePaymentSuccess(2, "");
		Assert.Equal(121000, GameData.money);
		Assert.Equal("121000", g.txtMoney.text);
		Assert.Equal("121000", UIHead.instance.uiGetter.txtMoney.text);
		Assert.Equal(121000, PlayerPrefs.GetInt("money", 0));
		Assert.Equal("get_money", AudioController.instance.soundSource.clip.name);
		Host.Key(KeyCode.Escape);
		Assert.Same(UIMainMenu.instance, Game.Current);
	}

	[Fact]
	public void ACoinPaidUpgradeTakesThePriceOnlyWithEnoughMoney()
	{
		Game.Menu();
		GameData.money = GameData.itemprice - 1;
		Game.Tap("btStore");
		UIToggle toggle = UIStore.instance.uiGetter.Togitem;
		bool toggleBefore = toggle.value;
		// One coin short, the upgrade takes nothing and changes no level. The store flips its item
		// toggle instead.
		Game.Tap("btupcar");
		Assert.Equal(GameData.itemprice - 1, GameData.money);
		Assert.Equal(0, GameData.carLevelList[0, 0]);
		Assert.NotEqual(toggleBefore, toggle.value);
		GameData.money = GameData.itemprice + 5;
		// With 5 over the price, 5 coins are left and car 3's item 0 is maxed. The button then
		// shows btn.chup2 and no longer taps.
		Game.Tap("btupcar");
		Assert.Equal(5, GameData.money);
		Assert.Equal(GameController.MAX_LV_ITEM, GameData.carLevelList[3, 0]);
		Assert.Equal("btn.chup2", UIStore.instance.uiGetter.btupcar.GetComponent<UIButton>().normalSprite);
		Assert.False(Host.Tap("btupcar"));
	}

	[Fact]
	public void SettingsToggleSoundAndMusicAndResetOnlyAfterOk()
	{
		Game.Menu();
		Game.Tap("btSetting");
		UISettingGetter g = UISetting.instance.uiGetter;
		// Music and sound each turn off and mute their source, and the music button also shows the
		// off sprite.
		Game.Tap("btMusic");
		Assert.False(GameData.isMusicOn);
		Assert.True(AudioController.instance.musicSource.mute);
		Assert.Equal("off", g.btMusic.GetComponent<UIButton>().normalSprite);
		Game.Tap("btSound");
		Assert.False(GameData.isSoundOn);
		Assert.True(AudioController.instance.soundSource.mute);
		GameData.money = 500;
		// Reset asks first. Cancel keeps the 500, while Ok clears money, puts music back on and
		// hides the highway controls.
		Game.Tap("btResetData");
		Assert.Same(UISureDialog.instance, Game.Current);
		Game.Tap("btCancel");
		Assert.Same(UISetting.instance, Game.Current);
		Assert.Equal(500, GameData.money);
		Game.Tap("btResetData");
		Game.Tap("btOk");
		Assert.Same(UISetting.instance, Game.Current);
		Assert.Equal(0, GameData.money);
		Assert.Equal("on", g.btMusic.GetComponent<UIButton>().normalSprite);
		Assert.False(g.ojHighwayCtrl.activeSelf || g.silderSensitivity.activeSelf);
		// Turning music off and then exiting must save isMusicOn as 0. A missing save would return
		// the default 1.
		Game.Tap("btMusic");
		Game.Tap("btExit");
		Assert.Equal(0, PlayerPrefs.GetInt("isMusicOn", 1));
	}

	[Fact]
	public void TheDailyBonusPaysTheDayAndTheNextDayPaysTheNext()
	{
		Game.Menu();
		// A fresh save starts on day 1, with day 2 not yet claimed.
		Game.Tap("btDailyBonus");
		UIDailyBonusGetter g = UIDailyBonus.instance.uiGetter;
		Assert.Equal("Day 1", g.currentday.text);
		Assert.Equal("Day 2", g.textlist[0].text);
		Assert.Equal("Not yet", g.collecttext[0].text);
		// Claim pays 3000, saves it, returns to the main menu and sets the next date about a day
		// ahead. The 23 to 25 hour window leaves room for the run time.
		Game.Tap("btClaim");
		Assert.Equal(3000, GameData.money);
		Assert.Equal(3000, PlayerPrefs.GetInt("money", 0));
		Assert.Same(UIMainMenu.instance, Game.Current);
		Assert.InRange(Platform.instance.nextBonusDate, DateTime.Now.AddHours(23), DateTime.Now.AddHours(25));
		Assert.False(Host.Tap("btDailyBonus"));

		// Moving the date one hour into the past opens day 2, which pays 6000: 3000 + 6000 = 9000.
		Platform.instance.nextBonusDate = DateTime.Now.AddHours(-1);
		UIMainMenu.instance.refreshTitle();
		Game.Tap("btDailyBonus");
		Assert.Equal("Day 2", g.currentday.text);
		Assert.Equal("Claimed", g.collecttext[0].text);
		Game.Tap("btClaim");
		Assert.Equal(9000, GameData.money);
	}

	[Fact]
	public void AMissedDayStartsAgainAtDayOneAndCancelPaysNothing()
	{
		Game.Menu();
		// Last claimed day 3 with the date two days past counts as a missed day, so the counter
		// restarts at day 1.
		Platform.instance.lastClaimedDailyBonusDayNumber = 3;
		Platform.instance.nextBonusDate = DateTime.Now.AddDays(-2);
		UIMainMenu.instance.refreshTitle();
		Game.Tap("btDailyBonus");
		Assert.Equal("Day 1", UIDailyBonus.instance.uiGetter.currentday.text);
		Game.Tap("btCancel");
		Assert.Equal(0, GameData.money);
		Assert.Same(UIMainMenu.instance, Game.Current);
	}

	[Fact]
	public void EscapeGoesBackClosesTheSmallAdAndExitsFromTheReadyMainMenu()
	{
		Game.Fresh();
		Platform.hasWaitFakeLoadingOver = false;
		Host.Start();
		// Debug.LogError writes lines beginning with "error: " to Console.Error. Redirecting it
		// around an Escape during the splash catches any error that press logs.
		StringWriter log = new StringWriter();
		TextWriter stderr = Console.Error;
		Console.SetError(log);
		Host.Key(KeyCode.Escape);
		Console.SetError(stderr);
		Assert.DoesNotContain("error:", log.ToString());
		Host.Wait(Platform.lanuchWaitTime + 0.1f);
		Assert.Same(UIMainMenu.instance, Game.Current);
		// Escape leaves the mode list but not the daily bonus, which Cancel closes.
		Game.Tap("btPlay");
		Host.Key(KeyCode.Escape);
		Assert.Same(UIMainMenu.instance, Game.Current);
		Game.Tap("btDailyBonus");
		Host.Key(KeyCode.Escape);
		Assert.Same(UIDailyBonus.instance, Game.Current);
		Game.Tap("btCancel");
		// The first Escape on the main menu does not quit, and neither does the one that closes
		// the small full-screen ad. The next Escape sets hasQuit, which Application.Quit sets
		// after saving PlayerPrefs.
		Host.Key(KeyCode.Escape);
		Assert.False(EngineHost.hasQuit);
		Platform.showFullScreenSmall();
		Host.Wait(1);
		Host.Key(KeyCode.Escape);
		Assert.False(Platform.isFullScreenSmallShowing());
		Assert.False(EngineHost.hasQuit);
		Host.Key(KeyCode.Escape);
		Assert.True(EngineHost.hasQuit);
	}
}
