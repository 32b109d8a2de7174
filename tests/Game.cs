using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and the game keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a test from a fresh save, in the scenes the start builds.
/// </summary>
static class Game
{
	public static UIBase Current
	{
		get { return MonoInstance<UISwitcher>.instance.getCurrentUI(true); }
	}

	public static void Fresh()
	{
		PlayerPrefs.UseFile(Path.GetTempFileName());
		GameController.init();
		GameData.resetData();
		GameController.mainMenuOutMode = 0;
		GameController.gameMode = GameMode.DEFAULT;
		GameController.nextLevel = 1;
		GameController.willAutoShowRateDialog = false;
		Platform.hasWaitFakeLoadingOver = true;
		RiseSdk.Instance.hasAd = true;
		EngineHost.hasQuit = false;
	}

	/// <summary>
	/// The menu scene with its first screen up.
	/// </summary>
	public static void Menu(int mainMenuOutMode = 0)
	{
		Fresh();
		GameController.mainMenuOutMode = mainMenuOutMode;
		Host.Start();
		Host.Wait(0.1f);
	}

	/// <summary>
	/// The garage, entered from the menu once unlockedMission reaches it.
	/// </summary>
	public static void Garage()
	{
		Menu();
		GameData.unlockedMission = GameController.RocketCarportUnlockedMission;
		GameController.loadCarportScene();
		Host.Wait(1);
	}

	/// <summary>
	/// Runs frames for the given seconds and returns each scene seen, in order.
	/// </summary>
	public static List<int> Levels(float seconds)
	{
		List<int> levels = new List<int> { Application.loadedLevel };
		for (int i = 0; i < seconds * EngineHost.FRAME_RATE; i++)
		{
			EngineHost.Step();
			if (levels[levels.Count - 1] != Application.loadedLevel)
			{
				levels.Add(Application.loadedLevel);
			}
		}
		return levels;
	}

	public static void Tap(string name)
	{
		Assert.True(Host.Tap(name), "nothing shown to tap by the name " + name);
	}
}
