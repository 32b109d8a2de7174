/*
 * Runs the daily bonus popup. show reads the current bonus day from Platform, lays out seven day
 * slots around it and shows that day's reward. BonusClick pays the reward, records the claim and
 * returns to the previous UI. UIDailyBonusGetter wires the buttons to this instance, so Awake must
 * have set it before the prefab is created.
 */
using UnityEngine;

public class UIDailyBonus : UIBase
{
	public UIDailyBonusGetter uiGetter;
	public static UIDailyBonus instance;
	
	private int dailyBonusDay;
	private int dailyBonusIndex;
	private int[] bonusDailyAddList = {100, 200, 300, 400, 1000};
	
	protected void Awake()
	{
		if(instance!=null && instance!=this){
			Debug.LogWarning(instance.name+" instance should be singleton!");
		}else{
			instance = this;
		}
	}
	
	protected override void internalCreateUI ()
	{
		base.internalCreateUI ();
		GameObject obj = creator.createUI(this.transform, prefabName);
		if(obj!=null){
			uiGetter = obj.GetComponent<UIDailyBonusGetter>();
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
		}
	}
	
	protected override MonoBehaviour internalGetUIGetter ()
	{
		return uiGetter;
	}
	
	protected override void internalSetUIGetterNull ()
	{
		uiGetter = null;
	}
	
	public void BonusClick(GameObject bt)
	{
		// Records the claim and schedules the next bonus one day from now.
		Platform.instance.lastClaimedDailyBonusDayNumber = Platform.instance.nextBonusDayNumber;
        Platform.instance.nextBonusDate = System.DateTime.Now.AddDays(1);

	    UISwitcher.instance.backToLastUI();
		AudioController.instance.play(AudioType.GET_MONEY);
		GameData.money += GameController.dailyBonusMoneyList[dailyBonusIndex];
		UIHead.instance.refreshMoney(GameData.money);
		GameData.saveAllData();
		
		// Disables the claim button after paying out.
		bt.transform.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled,true);
		
		UIMainMenu.instance.refreshTitle();
		
	}
	
	public void btCancel(GameObject bt)
	{
		UISwitcher.instance.backToLastUI();
	}
	
	protected void OnDestroy()
	{
		if(instance==this){
			instance = null;
		}
	}
	
	private void setBonusDayPos(Transform posHolder, GameObject ojDayContanier)
	{
		ojDayContanier.transform.parent = posHolder;
		ojDayContanier.transform.localPosition = Vector3.zero;
	}
		

	public override void show ()
	{
		base.show ();
		
		dailyBonusDay = Platform.getDailyBonusDay();
		Platform.flurryEvent_onDailyBonus(dailyBonusDay);
		
		// Bonus days are 1-based, and every day past 7 stays on the last slot: day 3 gives index
		// 2, day 10 gives index 6.
		dailyBonusIndex = dailyBonusDay - 1;
		if(dailyBonusIndex > 6){
			dailyBonusIndex = 6;
		}
		
		// Earlier days use bonusContainerList[i], marked received. Today uses
		// currentBonusContainer. Later days shift to bonusContainerList[i - 1] because today's
		// slot took one container. Example with index 2: slots 0 and 1 get containers 0 and 1,
		// slot 2 the current one, and slots 3–6 containers 2–5.
		for(int i=0;i<7;i++)
		{
			if(i < dailyBonusIndex){
				setBonusDayPos(uiGetter.posList[i], uiGetter.bonusContainerList[i]);
				
				uiGetter.collecttext[i].text = Localization.Get("text_reveived_daily");

				uiGetter.textlist[i].text = Localization.Get("_daily_di")+(i+1) + Localization.Get("_daily_day");
			}else if(i == dailyBonusIndex){
				setBonusDayPos(uiGetter.posList[i], uiGetter.currentBonusContainer);

				uiGetter.currentday.text = Localization.Get("_daily_di")+(i+1) + Localization.Get("_daily_day");
			}else{
				setBonusDayPos(uiGetter.posList[i], uiGetter.bonusContainerList[i-1]);
				uiGetter.collecttext[i-1].text = Localization.Get("text_unclaimed");
				uiGetter.textlist[i-1].text = Localization.Get("_daily_di")+(i+1) + Localization.Get("_daily_day");
			}
		}
		
		UIHead.instance.hideImp();
		// Each show adds one to the stored remainRotateTableCount.
		GameData.remainRotateTableCount += 1;
		uiGetter.txtCurrentMoneyAdd.text = GameController.dailyBonusMoneyList[dailyBonusIndex].ToString();
	    // The flag is set whether or not an ad appears, so the small full-screen ad is tried only
	    // on the first show after the flag was cleared, and only when hasFirstEnterGame is set.
	    if (!Platform.hasMainMenuShowFullScreen)
	    {
	        Platform.hasMainMenuShowFullScreen = true;
	        if (GameData.hasFirstEnterGame)
	        {

    	        	Platform.showFullScreenSmall();
	        }
	    }

	}
}
