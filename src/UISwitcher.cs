using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stack of screens. The top screen shows; a dialog shows over the screen below it. Scene
/// loads go behind the switch animation.
/// </summary>
public class UISwitcher : MonoInstance<UISwitcher>
{
	public UIShowHideAnimBase switchAnim;

	private List<UIBase> uiStack = new List<UIBase>();
	private int levelToLoad;

	public void initUI(UIBase ui, CommonUISwitchAnimType animType)
	{
		initUIWithStack(new UIBase[] { ui }, animType);
	}

	/// <summary>
	/// Hides every screen and shows the last of uis; Back from it then lands on the one before.
	/// </summary>
	public void initUIWithStack(UIBase[] uis, CommonUISwitchAnimType animType)
	{
		foreach (UIBase ui in FindObjectsOfType<UIBase>())
		{
			ui.hideImp();
		}
		uiStack = new List<UIBase>(uis);
		uis[uis.Length - 1].show();
		if (animType == CommonUISwitchAnimType.UP_DOWN_DOOR)
		{
			switchAnim.startShow();
		}
	}

	public void changeUI(UIBase ui)
	{
		UIBase current = getCurrentUI(true);
		if (current != null && !(ui is UIDialogBase))
		{
			current.hide();
		}
		if (ui.isAddToUIStack)
		{
			uiStack.Add(ui);
		}
		ui.show();
	}

	public void backToLastUI()
	{
		if (uiStack.Count == 0)
		{
			return;
		}
		UIBase top = uiStack[uiStack.Count - 1];
		uiStack.RemoveAt(uiStack.Count - 1);
		top.hide();
		UIBase last = getCurrentUI(true);
		if (last != null)
		{
			last.show();
		}
	}

	/// <summary>
	/// The top of the stack; without dialogs, the top screen that is not a dialog.
	/// </summary>
	public UIBase getCurrentUI(bool includeDialog)
	{
		for (int i = uiStack.Count - 1; i >= 0; i--)
		{
			if (includeDialog || !(uiStack[i] is UIDialogBase))
			{
				return uiStack[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Covers the screen with the switch animation, then loads the level.
	/// </summary>
	public void loadScene(int level)
	{
		levelToLoad = level;
		switchAnim.onHideAnimOver = onSwitchAnimHideOver;
		switchAnim.startHide();
	}

	private void onSwitchAnimHideOver(UIShowHideAnimBase anim)
	{
		Application.LoadLevel(levelToLoad);
	}
}
