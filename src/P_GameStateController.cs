using UnityEngine;

/// <summary>
/// The garage's start, and which of the car, the gun and the rocket the garage shows:
/// switch type 0, 1 and 2.
/// </summary>
public class P_GameStateController : MonoInstance<P_GameStateController>
{
	private int switchType;

	void Start()
	{
		GameController.init();
		MonoInstance<UISwitcher>.instance.initUI(P_UICarport.instance, CommonUISwitchAnimType.UP_DOWN_DOOR);
		UIHead.instance.refreshMoney(GameData.money);
		UIHead.instance.showImp();
		showCurrentFeature();
	}

	public void setSwitchType(int type)
	{
		switchType = type;
	}

	public void showCurrentFeature()
	{
		if (switchType == 0)
		{
			P_CarSwitcher.Instance.SwitchToSpecCar(GameData.currentCarType);
		}
		else if (switchType == 1)
		{
			P_WeaponSwitcher.Instance.SwtichToSpeci(GameData.currentGunType);
		}
		else
		{
			P_WeaponSwitcher.Instance2.SwtichToSpeci(GameData.currentRocketType);
		}
	}
}
