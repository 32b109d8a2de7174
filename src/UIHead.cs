using UnityEngine;

/// <summary>The money bar that the menu screens share.</summary>
public class UIHead : UIBase
{
	public UIHeadGetter uiGetter;
	public static UIHead instance;

	protected void Awake()
	{
		instance = this;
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
