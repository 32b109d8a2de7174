/*
 * Shows the player's money in the head bar, which the main menu and the mode list show along with
 * themselves. This class has no internalCreateUI override, so uiGetter must already be set before
 * show or refreshMoney is called.
 */
using UnityEngine;

/// <summary>
/// The money bar that the menu screens share.
/// </summary>
public class UIHead : UIBase
{
	public UIHeadGetter uiGetter;
	public static UIHead instance;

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

	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		uiGetter = null;
	}

	public void refreshMoney(int money)
	{
		uiGetter.txtMoney.text = money.ToString();
	}
}
