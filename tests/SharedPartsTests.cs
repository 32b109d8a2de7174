/*
 * Exercises the shared UI pieces through a test harness: the rate and exit dialogs, the curtain
 * scene transition, show and hide animations, a looping sprite animation and quality selection by
 * screen size. Each test starts from a known state with Game.Menu or Game.Fresh and drives screens
 * with UISwitcher.changeUI and Game.Tap. It then advances time with EngineHost.Step or Host.Wait
 * before asserting. Static and singleton state such as GameData, RiseSdk.Instance and Screen
 * persists between steps, so the quality test restores the screen size it changes.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The dialogs and parts the screens share.
/// </summary>
public class SharedPartsTests
{
	[Fact]
	public void RateMarksEveryPromptSavesAndOpensRatingWhileLaterOnlyGoesBack()
	{
		Game.Menu();
		MonoInstance<UISwitcher>.instance.changeUI(UIRateDialog.instance);
		Game.Tap("btLater");
		Assert.Same(UIMainMenu.instance, Game.Current);
		// Later returns to the menu without setting the first rate flag.
		Assert.False(GameData.hasMissionRateList[0]);
		// Cleared so the later check proves that Rate itself opened the rating page.
		RiseSdk.Instance.openedPage = null;
		MonoInstance<UISwitcher>.instance.changeUI(UIRateDialog.instance);
		Game.Tap("btRate");
		Assert.Same(UIMainMenu.instance, Game.Current);
		Assert.All(GameData.hasMissionRateList, rated => Assert.True(rated));
		// The fifth flag is also written to PlayerPrefs, so the Rate choice is saved and not only
		// held in memory.
		Assert.Equal(1, PlayerPrefs.GetInt("hasMissionRateList4", 0));
		Assert.Equal("rating", RiseSdk.Instance.openedPage);
	}

	[Fact]
	public void TheRatePromptOfAListedMissionIsOfferedOnce()
	{
		Game.Fresh();
		// Mission 3 raises no prompt. Mission 11 raises it and sets flag 1, and that flag blocks a
		// second prompt for mission 11.
		GameController.checkShoShowRateDialog(3);
		Assert.False(GameController.willAutoShowRateDialog);
		GameController.checkShoShowRateDialog(11);
		Assert.True(GameController.willAutoShowRateDialog);
		Assert.True(GameData.hasMissionRateList[1]);
		GameController.checkShoShowRateDialog(11);
		Assert.False(GameController.willAutoShowRateDialog);
	}

	[Fact]
	public void TheExitDialogLaysOutForTheAdAndQuitsOnOk()
	{
		Game.Menu();
		MonoInstance<UISwitcher>.instance.changeUI(UIExitGameDialog.instance);
		UIExitGameDialogGetter g = UIExitGameDialog.instance.uiGetter;
		// While the small full-screen ad shows, the no-ads frame is hidden and the title sits
		// under posTitle1. Hiding the ad shows the frame and moves the bottom group to posBottom2.
		Assert.True(Platform.isFullScreenSmallShowing());
		Assert.False(g.imgNoAdsFrame.enabled);
		Assert.Same(g.posTitle1, g.title.parent);
		Platform.hideFullScreenSmall();
		Assert.True(g.imgNoAdsFrame.enabled);
		Assert.Same(g.posBottom2, g.bottom.parent);
		Game.Tap("btMoregames");
		Assert.Equal("more games", RiseSdk.Instance.openedPage);
		Game.Tap("btCancel");
		Assert.Same(UIMainMenu.instance, Game.Current);

		// With no ad, reopening shows no small ad and puts the title under posTitle2.
		RiseSdk.Instance.hasAd = false;
		MonoInstance<UISwitcher>.instance.changeUI(UIExitGameDialog.instance);
		Assert.False(Platform.isFullScreenSmallShowing());
		Assert.Same(g.posTitle2, g.title.parent);
		Game.Tap("btOk");
		Assert.True(EngineHost.hasQuit);
	}

	[Fact]
	public void ASceneLoadsWhenTheCurtainIsOpaqueAndUpDownDoorRevealsTheFirstScreen()
	{
		Game.Menu();
		UISwitcher switcher = MonoInstance<UISwitcher>.instance;
		UISprite curtain = ((UIShowHideAnimCurtain)switcher.switchAnim).curtain;
		GameController.loadMenuScene();
		List<float> alphas = new List<float>();
		// Loading a scene destroys the switcher, and a destroyed Unity object compares equal to
		// null, which ends the loop.
		while (switcher != null)
		{
			EngineHost.Step();
			alphas.Add(curtain.alpha);
		}
		// The fade takes 14 to 17 steps. Alpha starts above zero, rises, and ends at 1, so the
		// scene loads only once the curtain is opaque.
		Assert.InRange(alphas.Count, 14, 17);
		Assert.True(alphas[1] > alphas[0] && alphas[0] > 0f);
		Assert.Equal(1f, alphas[alphas.Count - 1]);
		Assert.Equal(0, Application.loadedLevel);

		// On entering the scene the curtain starts mostly opaque and is disabled within one
		// second.
		Game.Menu(1);
		curtain = ((UIShowHideAnimCurtain)MonoInstance<UISwitcher>.instance.switchAnim).curtain;
		Assert.True(curtain.enabled && curtain.alpha > 0.5f);
		Host.Wait(1);
		Assert.False(curtain.enabled);
	}

	[Fact]
	public void AScreenHidesWhenItsHideClipEndsAndAtOnceWithoutOne()
	{
		Game.Menu();
		MonoInstance<UISwitcher>.instance.changeUI(UIRateDialog.instance);
		UIShowHideAnimBase anim = UIRateDialog.instance.uiGetter.GetComponent<UIShowHideAnimBase>();
		Assert.Equal(UIShowHideAnimBase.ShowHideAnimState.SHOWING, anim.state);
		// After 0.6 seconds the show clip has ended. After going back, the dialog is still active
		// at 0.3 seconds and inactive by 0.6, when its hide clip ends.
		Host.Wait(0.6f);
		Assert.False(anim.isAnimating());
		MonoInstance<UISwitcher>.instance.backToLastUI();
		Host.Wait(0.3f);
		Assert.True(UIRateDialog.instance.gameObject.activeSelf);
		Host.Wait(0.3f);
		Assert.False(UIRateDialog.instance.gameObject.activeSelf);

		// The main menu has no hide clip, so it goes inactive at once.
		Game.Tap("btStore");
		Assert.False(UIMainMenu.instance.gameObject.activeSelf);
	}

	[Fact]
	public void TheSpriteAnimationRunsItsFramesInOrderWaitsBetweenCyclesAndStopsWithoutLoop()
	{
		Game.Menu();
		UISpriteAnimationFixed animation = UIMainMenu.instance.uiGetter.GetComponentsInChildren<UISpriteAnimationFixed>()[0];
		UISprite sprite = animation.GetComponent<UISprite>();
		List<string> frames = new List<string>();
		List<float> cycleStarts = new List<float>();
		for (int i = 0; i < 12 * EngineHost.FRAME_RATE; i++)
		{
			EngineHost.Step();
			// A frame is recorded only when the sprite is fully visible and its name has changed,
			// so repeated steps on one frame count once.
			if (sprite.alpha == 1f && (frames.Count == 0 || frames[frames.Count - 1] != sprite.spriteName))
			{
				frames.Add(sprite.spriteName);
				if (sprite.spriteName == "shine1")
				{
					cycleStarts.Add(Time.time);
				}
			}
		}
		Assert.Equal(new[] { "shine1", "shine2", "shine3", "shine4", "shine5", "shine6", "shine7", "shine8", "shine9", "shine10" }, frames.GetRange(0, 10));
		// The gap between two cycle starts is larger than deltaTime, which shows a wait between
		// cycles.
		Assert.True(cycleStarts[1] - cycleStarts[0] > animation.deltaTime);
		animation.loop = false;
		Host.Wait(8);
		Assert.False(animation.isPlaying);
		Assert.Equal(0f, sprite.alpha);
	}

	[Fact]
	public void TheLongerScreenSidePicksTheQuality()
	{
		// Resetting isInit through reflection makes qualityLevel be computed again for each size.
		FieldInfo isInit = typeof(GameQuality).GetField("isInit", BindingFlags.NonPublic | BindingFlags.Static);
		// Rows hold width, height and expected level. 480x800 gives MIDDLE like 960x540, so the
		// longer side decides the level, not the width.
		int[,] sizes = { { 1280, 720, (int)QualityLevel.HIGH }, { 960, 540, (int)QualityLevel.MIDDLE }, { 480, 800, (int)QualityLevel.MIDDLE }, { 480, 320, (int)QualityLevel.LOW } };
		for (int i = 0; i < sizes.GetLength(0); i++)
		{
			isInit.SetValue(null, false);
			Screen.width = sizes[i, 0];
			Screen.height = sizes[i, 1];
			Assert.Equal((QualityLevel)sizes[i, 2], GameQuality.qualityLevel);
		}
		// Restores the default size for later tests.
		Screen.width = 1280;
		Screen.height = 720;
	}
}
