/*
 * Binds the claim and cancel buttons to UIDailyBonus.instance, which must already be set when this
 * Awake runs.
 */
using UnityEngine;

public class UIDailyBonusGetter : MonoBehaviour 
{
	public GameObject btClaim;
	public Transform[] posList;
	public GameObject[] bonusContainerList;
	public UILabel[] collecttext;
	public GameObject currentBonusContainer;
	public UILabel[] textlist;
	public UILabel currentday;

	public Texture claimedDayTexture;
	public Texture unclaimedDayTexture;
	
	public UILabel txtCurrentMoneyAdd;
	
	public GameObject btCancel;
	
	void Awake(){
		UIBase.AddBtnDelegateEvent(btClaim,UIDailyBonus.instance.BonusClick);
		UIBase.AddBtnDelegateEvent(btCancel,UIDailyBonus.instance.btCancel);
	}

	/// <summary>
	/// Skips unbinding once the dialog instance is gone, since reading its handlers would throw.
	/// </summary>
	void OnDestroy(){
		if(UIDailyBonus.instance == null){
			return;
		}
		UIBase.RemoveBtnDelegateEvent(btClaim,UIDailyBonus.instance.BonusClick);
		UIBase.RemoveBtnDelegateEvent(btCancel,UIDailyBonus.instance.btCancel);
	}
}
