using UnityEngine;

/// <summary>
/// Scene 0, the transit scene: every scene change passes here on its way to nextLevel.
/// </summary>
public class GameLoadingController : MonoBehaviour
{
	void Start()
	{
		GameController.loadingSceneToNextScene();
	}
}
