using System;
using UnityEngine;

/// <summary>
/// The menu's first screen: play opens the mode list, and it opens the store, the settings and,
/// while one is due, the daily bonus.
/// </summary>
public class UIMainMenu : UIBase
{
	public UIMainMenuGetter uiGetter;
	public static UIMainMenu instance;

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

	public bool isReadyAcceptBackButton()
	{
		return !uiGetter.GetComponent<UIShowHideAnimBase>().isAnimating();
	}

	/// <summary>
	/// Shows the daily bonus button only while a bonus is due.
	/// </summary>
	public void refreshTitle()
	{
		uiGetter.btDailyBonus.gameObject.SetActive(DateTime.Now >= Platform.instance.nextBonusDate);
	}

	public override void show()
	{
		base.show();
		refreshTitle();
	}

	public override void showImp()
	{
		base.showImp();
		UIHead.instance.showImp();
	}

	public override void onButtonClick(MyButton bt)
	{
		if (bt == uiGetter.btPlay)
		{
			MonoInstance<UISwitcher>.instance.changeUI(UIGameMode.instance);
		}
		else if (bt == uiGetter.btStore)
		{
			MonoInstance<UISwitcher>.instance.changeUI(UIStore.instance);
		}
		else if (bt == uiGetter.btSetting)
		{
			UISetting.instance.showState = UISetting.ShowState.MENU_SETTING;
			MonoInstance<UISwitcher>.instance.changeUI(UISetting.instance);
		}
		else if (bt == uiGetter.btDailyBonus)
		{
			MonoInstance<UISwitcher>.instance.changeUI(UIDailyBonus.instance);
		}
	}
}
