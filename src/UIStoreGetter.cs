/*
 * Wires the store's buttons to UIStore's handlers when this getter wakes, and unwires them when it
 * is destroyed. The back and buy buttons go to StoreButtonClick. The car, weapon and
 * endless-bullet buttons go to SpecialProps. Each handler must therefore tell its buttons apart by
 * the GameObject it receives.
 */
using UnityEngine;

/// <summary>
/// References for the store. Needs UIStore.instance already set, so the store's Awake must run
/// before this getter is created.
/// </summary>
public class UIStoreGetter : MonoBehaviour
{
	public GameObject btBack;
	public GameObject[] btBuyList;
	public UILabel[] txtMoneyAddList;
	public UILabel txtMoney;
	public GameObject ojHead;

	public GameObject btupcar;
	public GameObject btupweapon;
	public GameObject btbulletendless;
	public UIToggle Togitem;
	public UILabel upcartext;
	public UILabel upweapontext;
	public UILabel bultext;
	public GameObject upcaricon;
	public GameObject upweaponicon;
	public GameObject bulicon;
	public GameObject cash1;
	public GameObject cash2;
	public GameObject cash3;

	void Awake()
	{
		UIBase.AddBtnDelegateEvent(btBack, UIStore.instance.StoreButtonClick);
		// AddBtnDelegateEvent skips any null entry in the list.
		foreach (GameObject bt in btBuyList)
		{
			UIBase.AddBtnDelegateEvent(bt, UIStore.instance.StoreButtonClick);
		}
		UIBase.AddBtnDelegateEvent(btupcar, UIStore.instance.SpecialProps);
		UIBase.AddBtnDelegateEvent(btupweapon, UIStore.instance.SpecialProps);
		UIBase.AddBtnDelegateEvent(btbulletendless, UIStore.instance.SpecialProps);
	}

	void OnDestroy()
	{
		// A store that is already destroyed compares equal to null, so its handlers are not taken
		// off.
		if (UIStore.instance == null)
		{
			return;
		}
		// Removal matches both the method and the target, so it only takes off handlers bound to
		// the same UIStore.instance that Awake used.
		UIBase.RemoveBtnDelegateEvent(btBack, UIStore.instance.StoreButtonClick);
		foreach (GameObject bt in btBuyList)
		{
			UIBase.RemoveBtnDelegateEvent(bt, UIStore.instance.StoreButtonClick);
		}
		UIBase.RemoveBtnDelegateEvent(btupcar, UIStore.instance.SpecialProps);
		UIBase.RemoveBtnDelegateEvent(btupweapon, UIStore.instance.SpecialProps);
		UIBase.RemoveBtnDelegateEvent(btbulletendless, UIStore.instance.SpecialProps);
	}
}
