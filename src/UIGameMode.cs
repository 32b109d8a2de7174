/*
 * Shows the game-mode list. The career button pushes the chapter screen through UISwitcher. The
 * three endless buttons set GameController.gameMode and load the next scene. show enables the
 * endless buttons only while GameController.isEndlessModeUnlocked() is true, and it reads that
 * again on every show. Awake has to have set the static instance before the main menu's play
 * button opens this screen.
 */
using UnityEngine;

/// <summary>
/// The mode list: the career opens the chapter map, and the endless modes, once unlocked, load
/// their scenes.
/// </summary>
public class UIGameMode : UIBase
{
	public UIGameModeGetter uiGetter;
	public static UIGameMode instance;

	/// <summary>
	/// A second copy only logs a warning, and instance keeps pointing at the first one.
	/// </summary>
	protected void Awake()
	{
		if (instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
		}
		else
		{
			instance = this;
		}
	}

	protected override void internalCreateUI()
	{
		// If createUI returns null, uiGetter keeps whatever value it had.
		GameObject ui = creator.createUI(this.transform, prefabName);
		if (ui != null)
		{
			uiGetter = ui.GetComponent<UIGameModeGetter>();
		}
	}

	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		uiGetter = null;
	}

	public override void show()
	{
		// base.show creates the UI first when there is none, so uiGetter is set before the buttons
		// are read.
		base.show();
		bool isUnlocked = GameController.isEndlessModeUnlocked();
		uiGetter.btEndlessG.GetComponent<UIButton>().isEnabled = isUnlocked;
		uiGetter.btEndlessH.GetComponent<UIButton>().isEnabled = isUnlocked;
		uiGetter.btEndlessGH.GetComponent<UIButton>().isEnabled = isUnlocked;
	}

	public override void showImp()
	{
		base.showImp();
		UIHead.instance.showImp();
	}

	public override void onButtonClick(MyButton bt)
	{
		if (bt == uiGetter.btCareer)
		{
			MonoInstance<UISwitcher>.instance.changeUI(UIChapter.instance);
			return;
		}
		// Any button other than career and the two named endless buttons falls through to
		// ENDLESS_G_H.
		if (bt == uiGetter.btEndlessG)
		{
			GameController.gameMode = GameMode.ENDLESS_G;
		}
		else if (bt == uiGetter.btEndlessH)
		{
			GameController.gameMode = GameMode.ENDLESS_H;
		}
		else
		{
			GameController.gameMode = GameMode.ENDLESS_G_H;
		}
		// Any mainMenuOutMode but 0 and 1 brings the player back to this list.
		GameController.mainMenuOutMode = 2;
		GameController.loadNextScene();
	}
}
