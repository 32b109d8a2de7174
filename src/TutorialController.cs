using UnityEngine;

/// <summary>
/// While the tutorial is on, points the player at Play on the first visit to the garage.
/// </summary>
public class TutorialController : MonoInstance<TutorialController>
{
	public GameObject ojPlayHint;

	public void onCarportCanPlay()
	{
		ojPlayHint.SetActive(GameController.isAddTutorial && GameData.unlockedMission == GameController.RocketCarportUnlockedMission);
	}
}
