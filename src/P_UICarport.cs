/*
 * Drives the garage screen: a play button loads the next scene, and three upgrade buttons set up
 * and open the upgrade screen for car, gun or rocket. On each show it counts, per category, the
 * items that are unbought but unlocked by mission progress, and shows that count as a badge. All
 * four buttons share one handler, which tells them apart by the clicked object.
 */
using UnityEngine;

public class P_UICarport : UIBase {
	public P_UICarportGetter uiGetter;
	/// <summary>
	/// Static handle to the live screen; a second copy logs a warning and leaves the first one in
	/// place.
	/// </summary>
	public static P_UICarport instance;
	
	protected void Awake() {
		if(instance != null && instance != this) {
			Debug.LogWarning(instance.name+" instance should be singleton!");
		} else {
			instance = this;
		}
		
		// uiGetter must already be set when Awake runs, since its buttons are read here.
		AddBtnDelegateEvent(uiGetter.btPlay, CarportClick);

		AddBtnDelegateEvent(uiGetter.btUpgradeCar, CarportClick);
		AddBtnDelegateEvent(uiGetter.btUpgradeGun, CarportClick);
		AddBtnDelegateEvent(uiGetter.btUpgradeRocket, CarportClick);
	}

	/// <summary>
	/// Counts items not yet bought whose lock index plus one is at most the unlocked mission. With
	/// a lock of 2, the item counts when 3 missions are unlocked but not when 2 are.
	/// missionLockList must be at least as long as boughtList.
	/// </summary>
	private static int getCanBuyNum( bool[] boughtList, int[] missionLockList, int currentUnlockMission) {
		int result = 0;
		
		for( int i=0; i<boughtList.Length; i++) {
			if(!boughtList[i] && missionLockList[i]+1 <= currentUnlockMission) {
				result ++;
			}
		}

		return result;
	}
					
	protected override void internalCreateUI(){
		GameObject go = creator.createUI(this.transform, prefabName);
		if(go != null){
			uiGetter = go.GetComponent<P_UICarportGetter>();
		}
	}
	
	protected override MonoBehaviour internalGetUIGetter(){
		return uiGetter;
	}
	
	protected override void internalSetUIGetterNull(){
		uiGetter = null;
	}
	
	private void refreshCanBuy() {

		int num = 0;

		num = getCanBuyNum( GameData.boughtCarList, GameController.carMissionLockList, GameData.unlockedMission);
		// A positive count goes into the badge label; a count of zero hides the whole badge object
		// instead.
		if( num > 0 ) {
			uiGetter.txtCanBuyNum_Car.text = num.ToString();
		} else {
			uiGetter.ojCanBuyNum_Car.SetActiveRecursively(false);
		}

		num = getCanBuyNum(GameData.boughtGunList, GameController.gunMissionLockList, GameData.unlockedMission);
		if( num > 0 ) {
			uiGetter.txtCanBuyNum_Gun.text = num.ToString();
		} else {
			uiGetter.ojCanBuyNum_Gun.SetActiveRecursively(false);
		}
		
		num = getCanBuyNum(GameData.boughtRocketList, GameController.rocketMissionLockList, GameData.unlockedMission);
		if( num > 0 ) {
			uiGetter.txtCanBuyNum_Rocket.text = num.ToString();
		} else {
			uiGetter.ojCanBuyNum_Rocket.SetActiveRecursively(false);
		}
	}

	public void CarportClick(GameObject bt){
		if(bt == uiGetter.btPlay) {
			GameController.loadNextScene();
		} else if(bt == uiGetter.btUpgradeCar) {
			P_UIUpgrade.instance.setUpgradeType(P_UIUpgrade.UIUpgradeType.CAR);
			// Switch types 0, 1 and 2 match the CAR, GUN and ROCKET upgrade types set on the line
			// above.
			MonoInstance<P_GameStateController>.instance.setSwitchType(0);
			MonoInstance<P_GameStateController>.instance.showCurrentFeature();
			MonoInstance<UISwitcher>.instance.changeUI(P_UIUpgrade.instance);
		} else if(bt == uiGetter.btUpgradeGun) {
			P_UIUpgrade.instance.setUpgradeType(P_UIUpgrade.UIUpgradeType.GUN);
			MonoInstance<P_GameStateController>.instance.setSwitchType(1);
			MonoInstance<P_GameStateController>.instance.showCurrentFeature();
			MonoInstance<UISwitcher>.instance.changeUI(P_UIUpgrade.instance);
		} else if(bt == uiGetter.btUpgradeRocket) {
			P_UIUpgrade.instance.setUpgradeType(P_UIUpgrade.UIUpgradeType.ROCKET);
			MonoInstance<P_GameStateController>.instance.setSwitchType(2);
			MonoInstance<P_GameStateController>.instance.showCurrentFeature();
			MonoInstance<UISwitcher>.instance.changeUI(P_UIUpgrade.instance);
		} 
	}
	
	protected void OnDestroy(){
		RemoveBtnDelegateEvent(uiGetter.btPlay, CarportClick);

		RemoveBtnDelegateEvent(uiGetter.btUpgradeCar, CarportClick);
		RemoveBtnDelegateEvent(uiGetter.btUpgradeGun, CarportClick);
		RemoveBtnDelegateEvent(uiGetter.btUpgradeRocket, CarportClick);
		
		// Only the registered instance clears the static, so destroying a duplicate leaves the
		// live one reachable.
		if(instance == this) {
			instance = null;
		}
	}
	
	public override void show(){
		base.show();
		MonoInstance<TutorialController>.instance.onCarportCanPlay();
		// Runs after base.show, so the badge labels are written each time the screen appears.
		refreshCanBuy();
	}
}
