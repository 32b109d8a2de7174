/*
 * Holds the unlock dialog's buttons, price label, car and weapon panels, icons and title for
 * P_UIUnlockBuyDialog.
 */
using UnityEngine;

public class P_UIUnlockBuyDialogGetter : MonoBehaviour {

	public GameObject btUnlock_Buy;
	public GameObject btLater;

	public UILabel price;
	public GameObject carobj;
	public GameObject weaponobj;
	public UISprite iconcar;
	public UISprite icontitle;
	public UILabel txtUnlock_BuyTitle;

	public GameObject tempObj;
	public GameObject Cancelbt;
}
