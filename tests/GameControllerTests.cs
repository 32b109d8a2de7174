/*
 * Calls GameController's static rules directly and checks what they leave in GameData and
 * PlayerPrefs. Each test starts with Game.Fresh or Game.Menu, which point PlayerPrefs at a new
 * temporary file and reset the game data, so no test sees another test's save. A value counts as
 * saved when zeroing the field and calling GameData.init brings it back. Scene changes are read
 * with Game.Levels, which lists each scene passed while frames run.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The GameController rules the whole game calls, through the real GameData.
/// </summary>
public class GameControllerTests
{
	[Fact]
	public void CompletingAMissionUnlocksOnlyAtTheFrontierAndKeepsTheBestStars()
	{
		Game.Fresh();
		// Mission 3 is the frontier here. Playing mission 1 below it moves the career level on by
		// one but leaves unlockedMission at 3.
		GameData.unlockedMission = 3;
		GameController.setCareerLevel(1);
		GameController.completeCurrentMission(2);
		Assert.Equal(3, GameData.unlockedMission);
		Assert.Equal(2, GameController.getCareerLevel());
		GameController.setCareerLevel(1);
		// A replay that earns 1 star must not lower the 2 stars already kept for mission 1.
		GameController.completeCurrentMission(1);
		Assert.Equal(2, GameData.missionStarList[1]);
		GameController.setCareerLevel(3);
		// Completing the frontier mission 3 raises unlockedMission to 4 and records its 3 stars.
		GameController.completeCurrentMission(3);
		Assert.Equal(4, GameData.unlockedMission);
		Assert.Equal(3, GameData.missionStarList[3]);

		// From 79, one completion reaches career level 80, which isFinnalMission reports as the
		// last mission.
		GameData.unlockedMission = 79;
		GameController.setCareerLevel(79);
		Assert.False(GameController.isFinnalMission());
		GameController.completeCurrentMission(1);
		Assert.Equal(80, GameController.getCareerLevel());
		Assert.True(GameController.isFinnalMission());
	}

	[Fact]
	public void TheUnlockHintNamesWhatTheNewFrontierOpensAndAReplayShowsNone()
	{
		Game.Fresh();
		GameData.unlockedMission = 10;
		GameController.setCareerLevel(10);
		// The first completion at frontier 10 sets the gun hint. The replay at 10 comes after the
		// frontier has moved on, so the hint is cleared to an empty string.
		GameController.completeCurrentMission(1);
		Assert.Equal("A new gun is ready to buy in the garage!", GameController.endGameUnlockHint);
		GameController.setCareerLevel(10);
		GameController.completeCurrentMission(1);
		Assert.Equal("", GameController.endGameUnlockHint);
		// Frontier 19 gives the chapter hint instead.
		GameData.unlockedMission = 19;
		GameController.setCareerLevel(19);
		GameController.completeCurrentMission(1);
		Assert.Equal("A new chapter is open. Collect stars to enter it!", GameController.endGameUnlockHint);
	}

	[Fact]
	public void LoadNextSceneFollowsTheMissionTheModeAndTheGarage()
	{
		Game.Menu();
		// Career level 0 leads to the gunner start scene. Level 3 leads to the highway with
		// H_SceneIndex 2.
		GameController.setCareerLevel(0);
		GameController.loadNextScene();
		Assert.Equal(GameController.SCENE_GUNNER_START, GameController.nextLevel);
		GameController.setCareerLevel(3);
		GameController.loadNextScene();
		Assert.Equal(GameController.SCENE_HIGH_WAY, GameController.nextLevel);
		Assert.Equal(2, GameController.H_SceneIndex);
		GameController.gameMode = GameMode.ENDLESS_H;
		GameController.loadNextScene();
		Assert.Equal(GameController.SCENE_HIGH_WAY, GameController.nextLevel);
		// ENDLESS_G picks one of scenes 4 to 7, and G_SceneIndex is its offset from 4. For
		// example, scene 6 gives index 2.
		GameController.gameMode = GameMode.ENDLESS_G;
		GameController.loadNextScene();
		Assert.InRange(GameController.nextLevel, 4, 7);
		Assert.Equal(GameController.nextLevel - 4, GameController.G_SceneIndex);
		GameController.gameMode = GameMode.ENDLESS_G_H;
		GameController.loadNextScene();
		Assert.InRange(GameController.nextLevel, 4, 7);
		// With unlockedMission 2 the call goes to the garage: Levels(1) sees menu scene 1, then
		// scene 0, then garage scene 2.
		GameData.unlockedMission = 2;
		GameController.loadNextScene();
		Assert.Equal(new[] { 1, 0, 2 }, Game.Levels(1));
	}

	[Fact]
	public void LoadCarportSceneGoesToTheGarageOnlyOnceItIsUnlocked()
	{
		Game.Menu();
		// On a fresh save the garage is locked, so nextLevel keeps the menu's 1. Setting
		// unlockedMission to 2 opens it.
		GameController.loadCarportScene();
		Assert.Equal(1, GameController.nextLevel);
		GameData.unlockedMission = 2;
		GameController.loadCarportScene();
		Assert.Equal(new[] { 1, 0, 2 }, Game.Levels(1));
	}

	[Fact]
	public void ACoinPackAddsItsCoinsAndSaves()
	{
		Game.Fresh();
		GameController.onBuyMoney = null;
		// Pack 1 adds COINS_ADD[1] to a fresh balance of 0. Zeroing money and calling init shows
		// that the sum was saved.
		GameController.onSuccessBuyMoney(1);
		Assert.Equal(Platform.COINS_ADD[1], GameData.money);
		GameData.money = 0;
		GameData.init();
		Assert.Equal(Platform.COINS_ADD[1], GameData.money);
	}

	[Fact]
	public void EachUpgradePackMaxesItsPartAndMarksTheStore()
	{
		Game.Menu();
		// The store is open while the packs arrive, so its buttons and labels can be checked
		// afterwards.
		Game.Tap("btStore");
		// Pack 6 maxes car 4's item 2, leaves item 3 at 0, sets UPCAR and makes btupcar
		// untappable.
		GameController.onSuccessBuyMoney(6);
		Assert.Equal(GameController.MAX_LV_ITEM, GameData.carLevelList[4, 2]);
		Assert.Equal(0, GameData.carLevelList[4, 3]);
		Assert.Equal(1, PlayerPrefs.GetInt("UPCAR", 0));
		Assert.False(Host.Tap("btupcar"));
		GameController.onSuccessBuyMoney(7);
		Assert.Equal(GameController.MAX_LV_ITEM, GameData.gunLevelList[3, 7]);
		Assert.Equal(GameController.MAX_LV_ITEM, GameData.rocketLevelList[4, 0]);
		Assert.Equal(1, PlayerPrefs.GetInt("UPWEAPON", 0));
		// Pack 8 sets both flags and marks the store as Bought. None of these packs adds coins, so
		// money stays 0.
		GameController.onSuccessBuyMoney(8);
		Assert.Equal(1, PlayerPrefs.GetInt("RocketAmount", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("BULLETENDLESS", 0));
		Assert.Equal("Bought", UIStore.instance.uiGetter.bultext.text);
		Assert.Equal(0, GameData.money);
	}

	[Fact]
	public void GameDataComesBackFromItsSaveAndResetRestoresTheFirstStart()
	{
		Game.Fresh();
		GameData.money = 777;
		GameData.isMusicOn = false;
		GameData.boughtRocketList[2] = true;
		GameData.gunLevelList[1, 5] = 3;
		GameData.missionStarList[42] = 2;
		// saveAllData followed by init must bring back each kind of field: an int, a bool, a bool
		// list, a 2D level table and a star list.
		GameData.saveAllData();
		GameData.money = 0;
		GameData.init();
		Assert.Equal(777, GameData.money);
		Assert.False(GameData.isMusicOn);
		Assert.True(GameData.boughtRocketList[2]);
		Assert.Equal(3, GameData.gunLevelList[1, 5]);
		Assert.Equal(2, GameData.missionStarList[42]);

		// resetData returns to the first start: no money, music on, and car 0 and gun 0 still
		// owned.
		GameData.resetData();
		GameData.init();
		Assert.Equal(0, GameData.money);
		Assert.True(GameData.isMusicOn);
		Assert.False(GameData.boughtRocketList[2]);
		Assert.True(GameData.boughtCarList[0] && GameData.boughtGunList[0]);
		Assert.Equal(0, GameData.missionStarList[42]);
	}

	[Fact]
	public void ALimitedTimeOfferStartsOnceAtItsMission()
	{
		Game.Fresh();
		// The bought flag at index 1 is set beforehand so the test can see the offer clear it.
		GameData.currentLimitedTimeOfferBoughtList[1] = true;
		// Mission 3 starts nothing. Mission 4 starts the offer, marks it shown and clears the
		// bought flag.
		GameController.checkShowLimitedTimeOffer(3);
		Assert.False(GameController.willAutoShowLimitedTimeOffer);
		GameController.checkShowLimitedTimeOffer(4);
		Assert.True(GameController.willAutoShowLimitedTimeOffer);
		Assert.True(GameData.hasLimitedTimeOfferShowedList[0]);
		Assert.False(GameData.currentLimitedTimeOfferBoughtList[1]);
		// A second check at mission 4 finds the offer already shown, so nothing starts and the
		// bought flag stays set.
		GameController.willAutoShowLimitedTimeOffer = false;
		GameData.currentLimitedTimeOfferBoughtList[1] = true;
		GameController.checkShowLimitedTimeOffer(4);
		Assert.False(GameController.willAutoShowLimitedTimeOffer);
		Assert.True(GameData.currentLimitedTimeOfferBoughtList[1]);
	}

	[Fact]
	public void MissionLotterySaveMePricePropertiesAndGifts()
	{
		Game.Fresh();
		GameController.setCareerLevel(5);
		// Mission 5 has no free lottery until useCurrentMissionFreeLottery marks index 5.
		Assert.False(GameController.hasCurrentMissionFreeLottery());
		GameController.useCurrentMissionFreeLottery();
		Assert.True(GameData.hasMissionFreeLotteryList[5]);
		Assert.True(GameController.hasCurrentMissionFreeLottery());

		Assert.Equal(10000, GameController.getSaveMePrice(0));
		Assert.Equal(20000, GameController.getSaveMePrice(2));

		// Each property getter reads its row from the level tables: car 2's four levels, gun 3's
		// item 7, and ROCKET_02 as weapon index 1.
		GameData.carLevelList[2, 1] = 4;
		GameData.gunLevelList[3, 7] = 2;
		GameData.rocketLevelList[1, 0] = 5;
		Assert.Equal(new[] { 0, 4, 0, 0 }, GameController.getCarPorperty(2).levels);
		Assert.Equal(2, GameController.getGunProperty(3).levels[7]);
		WeaponProperty rocket = GameController.getRocketProperty(GreatWeaponType.ROCKET_02);
		Assert.Equal(1, rocket.weaponIndex);
		Assert.Equal(5, rocket.levels[0]);

		// CrazyGift's money and landmines must survive init, which shows the gift is saved.
		GameController.CrazyGift();
		GameData.init();
		Assert.Equal(100000, GameData.money);
		Assert.Equal(10, GameData.landmines);
	}
}
