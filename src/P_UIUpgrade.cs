/*
 * Runs the garage's upgrade screen. internalCreateUI builds its UI from the prefab named by
 * prefabName and reads the getter from it. show titles the screen by the type given beforehand
 * through setUpgradeType.
 */
using UnityEngine;

/// <summary>
/// The garage's upgrade screen for the car, the gun or the rocket.
/// </summary>
public class P_UIUpgrade : UIBase
{
	public enum UIUpgradeType
	{
		CAR,
		GUN,
		ROCKET
	}

	public P_UIUpgradeGetter uiGetter;
	public static P_UIUpgrade instance;

	private UIUpgradeType upgradeType;

	protected void Awake()
	{
		if (instance != null && instance != this)
		{
			// A second instance only logs this warning; the first one stays as instance.
			Debug.LogWarning(instance.name + " instance should be singleton!");
		}
		else
		{
			instance = this;
		}
	}

	protected override void internalCreateUI()
	{
		GameObject ui = creator.createUI(this.transform, prefabName);
		if (ui != null)
		{
			uiGetter = ui.GetComponent<P_UIUpgradeGetter>();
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

	public void setUpgradeType(UIUpgradeType type)
	{
		upgradeType = type;
	}

	public override void show()
	{
		base.show();
		// Builds the key from the enum name, for example CAR gives "text_upgrade_CAR".
		uiGetter.txtTitle.text = Localization.Get("text_upgrade_" + upgradeType);
	}

	public override void onButtonClick(MyButton bt)
	{
		if (bt == uiGetter.btBack)
		{
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
	}
}
