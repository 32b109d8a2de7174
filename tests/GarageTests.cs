/*
 * Checks the garage scene, reached through Game.Garage from the menu. Each test taps buttons and
 * then reads the labels, the scene changes and which model objects the car and weapon switchers
 * have active. The carport and the upgrade screen read the same switcher instances, so the active
 * model shows what either screen has on display.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The garage scene's jobs.
/// </summary>
public class GarageTests
{
	[Fact]
	public void TheCarportCountsWhatCanBeBoughtShowsTheTutorialAndPlays()
	{
		Game.Garage();
		// Scene 2 is the garage. On a fresh save the car and gun counters are hidden while one
		// rocket can be bought.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Same(P_UICarport.instance, Game.Current);
		P_UICarportGetter g = P_UICarport.instance.uiGetter;
		Assert.False(g.ojCanBuyNum_Car.activeSelf);
		Assert.False(g.ojCanBuyNum_Gun.activeSelf);
		Assert.Equal("1", g.txtCanBuyNum_Rocket.text);
		Assert.True(TutorialController.instance.ojPlayHint.activeSelf);
		Assert.True(P_CarSwitcher.Instance.cars[0].activeSelf);
		// Play passes through scene 0 to the gunner start scene.
		Game.Tap("btPlay");
		Assert.Equal(new[] { 2, 0, GameController.SCENE_GUNNER_START }, Game.Levels(1));
	}

	[Fact]
	public void EachUpgradeButtonOpensItsUpgradeWithTheCurrentModelAndBackReturns()
	{
		Game.Garage();
		// The current gun and rocket types are set before the upgrade opens, so the screen must
		// show models 2 and 3 rather than model 0.
		GameData.currentGunType = 2;
		GameData.currentRocketType = 3;
		Game.Tap("btUpgradeGun");
		Assert.Same(P_UIUpgrade.instance, Game.Current);
		Assert.Equal("Upgrade the gun", P_UIUpgrade.instance.uiGetter.txtTitle.text);
		Assert.True(P_WeaponSwitcher.Instance.weapons[2].activeSelf);
		Assert.False(P_WeaponSwitcher.Instance.weapons[0].activeSelf);
		Game.Tap("btBack");
		Assert.Same(P_UICarport.instance, Game.Current);
		Game.Tap("btUpgradeRocket");
		Assert.Equal("Upgrade the rocket", P_UIUpgrade.instance.uiGetter.txtTitle.text);
		// Rockets use the second weapon switcher, Instance2.
		Assert.True(P_WeaponSwitcher.Instance2.weapons[3].activeSelf);
		Game.Tap("btBack");
		Game.Tap("btUpgradeCar");
		Assert.Equal("Upgrade the car", P_UIUpgrade.instance.uiGetter.txtTitle.text);
		Assert.True(P_CarSwitcher.Instance.cars[0].activeSelf);
		// Leaving for the menu passes scene 0 and makes the main menu the current screen again.
		GameController.loadMenuScene();
		Assert.Equal(new[] { 2, 0, 1 }, Game.Levels(1));
		Assert.Same(UIMainMenu.instance, Game.Current);
	}

	[Fact]
	public void TheUnlockDialogShowsItsOfferAndRunsTheCallbackOncePerButton()
	{
		Game.Garage();
		P_UIUnlockBuyDialog dialog = P_UIUnlockBuyDialog.instance;
		int calls = 0;
		UIEventListener.VoidDelegate callback = bt => calls++;
		// The first flag shows carobj. The title carries the mission and both prices, and the
		// price label shows the second price.
		dialog.showDialog(true, 13, 20000, 30000, callback);
		P_UIUnlockBuyDialogGetter g = dialog.uiGetter;
		Assert.Equal("Complete mission 13 to unlock it\nor spend 20000 to get it now( first price: 30000)", g.txtUnlock_BuyTitle.text);
		Assert.Equal("20000", g.price.text);
		Assert.True(g.carobj.activeSelf);
		// Each showing is closed with UnlockDestoryShowDialog and backToLastUI before the next
		// one.
		dialog.UnlockDestoryShowDialog(callback);
		MonoInstance<UISwitcher>.instance.backToLastUI();

		dialog.showDialog(false, 13, 20000, 30000, callback);
		Assert.False(g.carobj.activeSelf);
		// Each of the three buttons stays tappable after the previous tap and calls the callback
		// once, making 3 calls in all.
		foreach (string button in new[] { "btUnlock_Buy", "btLater", "Cancelbt" })
		{
			Game.Tap(button);
		}
		Assert.Equal(3, calls);
		dialog.UnlockDestoryShowDialog(callback);
		MonoInstance<UISwitcher>.instance.backToLastUI();

		// showDialogAdd takes the price first and the item last, so item 2 gives icon_car2. Its
		// Cancelbt does not call the callback, so the count stays 3.
		dialog.showDialogAdd(5000, true, 2, callback);
		Assert.Equal("icon_car2", g.iconcar.spriteName);
		Assert.Equal("5000", g.price.text);
		Game.Tap("Cancelbt");
		Assert.Equal(3, calls);
	}

	[Fact]
	public void TheGoldGiftOwnsAndShowsItemFourAndSaves()
	{
		Game.Garage();
		// GoldGift owns item 4 in all three lists, saves money, grenades and GoldBag, and switches
		// each switcher to model 4.
		GameController.GoldGift();
		Assert.True(GameData.boughtCarList[4] && GameData.boughtGunList[4] && GameData.boughtRocketList[4]);
		Assert.Equal(4, GameData.currentRocketType);
		Assert.Equal(300000, PlayerPrefs.GetInt("money", 0));
		Assert.Equal(10, PlayerPrefs.GetInt("handGrenades", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("GoldBag", 0));
		Assert.True(P_CarSwitcher.Instance.cars[4].activeSelf);
		Assert.False(P_CarSwitcher.Instance.cars[0].activeSelf);
		Assert.True(P_WeaponSwitcher.Instance.weapons[4].activeSelf);
		Assert.True(P_WeaponSwitcher.Instance2.weapons[4].activeSelf);
	}
}
