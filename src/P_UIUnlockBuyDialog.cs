/*
 * Shows a dialog offering to unlock or buy a car or weapon, with a localized title naming the
 * unlocking mission, the price and the original price. Callers store the offer and attach one
 * click delegate to its buttons through showDialog or showDialogAdd, and later detach it with
 * UnlockDestoryShowDialog. show turns the stored fields into text and icons.
 */
using UnityEngine;

public class P_UIUnlockBuyDialog : UIDialogBase {

	public P_UIUnlockBuyDialogGetter uiGetter;
	
	public static P_UIUnlockBuyDialog instance;
	
	/// <summary>
	/// Optional callbacks; onButtonClick passes the later and unlock/buy clicks to them only when
	/// they are set.
	/// </summary>
	private MyButton.ButtonEvent cancelEvent;
	private int oldPrice;
	private int price;
	private MyButton.ButtonEvent sureEvent;
	private int unlockMission;
	private bool iscar;
	private int index;

	protected void Awake() {
		if(instance != null && instance != this) {
			Debug.LogWarning(instance.name+" instance should be singleton!");
		} else {
			instance = this;
		}
	}

	protected override void internalCreateUI(){
		GameObject go = creator.createUI(this.transform, prefabName);
		if(go != null){
			uiGetter = go.GetComponent<P_UIUnlockBuyDialogGetter>();
		}
	}
	
	protected override MonoBehaviour internalGetUIGetter(){
		return uiGetter;
	}
	
	protected override void internalSetUIGetterNull(){
		uiGetter = null;
	}

	public override void onButtonClick(MyButton bt) {
		base.onButtonClick(bt);
		
		if(bt == uiGetter.btLater) {
			if(cancelEvent != null) {
				cancelEvent(bt);
			}
		} else if(bt == uiGetter.btUnlock_Buy) {
			if(sureEvent != null) {
				sureEvent(bt);
			}
		}
	}

	protected void OnDestroy() {
		if(instance == this) {
			instance = null;
		}
	}

	private void refreshTitle() {
		if(uiGetter != null) {
			// Reads unlockMission, price and oldPrice, so these must be set before show runs.
			uiGetter.txtUnlock_BuyTitle.text = Localization.Get("text_complete_mission") + " " + unlockMission + " " + Localization.Get("text_complete_end") + "\n" + Localization.Get("text_spend") + price + Localization.Get("text_get_immed") + "( " + Localization.Get("text_initial_price") + ": " + oldPrice + ")";
			uiGetter.tempObj.SetActive(false);
		}
	}

	public override void show() {
		base.show();
		refreshTitle();
		refreshicon();
	}
	
	void  refreshicon (){

		if(uiGetter != null)
		{
			if(iscar)
			{
				uiGetter.carobj.SetActive(true);
				uiGetter.weaponobj.SetActive(false);
				// Index 1 to 4 picks a car sprite; any other index leaves the previous sprite in
				// place.
				switch(index){
				case 1:
					uiGetter.iconcar.spriteName = "icon_car4";
					break;
				case 2:
					uiGetter.iconcar.spriteName = "icon_car2";
					break;
				case 3:
					uiGetter.iconcar.spriteName = "icon_car3";
					break;
				case 4:
					uiGetter.iconcar.spriteName = "icon_car5";
					break;
				}
			}else{
				uiGetter.carobj.SetActive(false);
				uiGetter.weaponobj.SetActive(true);
			}
		}
		uiGetter.price.text = price.ToString();

	}
	
	/// <summary>
	/// Sets only price, type and index; unlockMission and oldPrice keep their previous values, and
	/// Cancelbt gets no delegate.
	/// </summary>
	public void showDialogAdd(int _price, bool _iscar, int _index, UIEventListener.VoidDelegate e){
		
		AddBtnDelegateEvent(uiGetter.btUnlock_Buy, e);
		AddBtnDelegateEvent(uiGetter.btLater, e);
		price = _price;
		iscar = _iscar;
		index = _index;
		MonoInstance<UISwitcher>.instance.changeUI(this);
	}
	
	public void showDialog(bool _iscar, int _unlockMission, int _price, int _oldPrice, UIEventListener.VoidDelegate e){

		AddBtnDelegateEvent(uiGetter.btUnlock_Buy, e);
		AddBtnDelegateEvent(uiGetter.btLater, e);
		AddBtnDelegateEvent(uiGetter.Cancelbt, e);
		unlockMission = _unlockMission;
		price = _price;
		oldPrice = _oldPrice;
		iscar = _iscar;

		MonoInstance<UISwitcher>.instance.changeUI(this);
	}
	
	/// <summary>
	/// Removal matches on the delegate, so this needs the same one given to showDialog; it also
	/// covers Cancelbt.
	/// </summary>
	public void UnlockDestoryShowDialog(UIEventListener.VoidDelegate e){
		
		RemoveBtnDelegateEvent(uiGetter.btUnlock_Buy, e);
		RemoveBtnDelegateEvent(uiGetter.btLater, e);
		RemoveBtnDelegateEvent(uiGetter.Cancelbt, e);
	}
}
