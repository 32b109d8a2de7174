/*
 * Drives the career chapter-select screen. show reads progress from GameController and GameData,
 * sets each mission item's state, jumps the chapter strip to the current chapter, and refreshes
 * the labels and the star total. Every click goes through OnClick, which OnEnable registers and
 * OnDisable removes. The previous and next buttons change currentChapter only when UIChapterList
 * accepts the move, so the index stays in step with the strip's position. A mission click starts
 * that level, but the first mission of a new chapter needs enough cached stars; otherwise
 * showStarHint explains why, and Update plays the hint's hide clip on the next press.
 */
using UnityEngine;

public class UIChapter : UIBase
{
	public UIChapterGetter uiGetter;
	
	/// <summary>
	/// Zero-based index of the chapter on screen; show sets it from GameController and the previous
	/// and next buttons step it.
	/// </summary>
	public int currentChapter;
	
	/// <summary>
	/// Set by the first Awake and cleared only by that same object's OnDestroy; any later copy just
	/// logs a warning.
	/// </summary>
	public static UIChapter instance;

	/// <summary>
	/// Star total cached by refreshStarCount and compared with the unlock requirement when a
	/// chapter's first mission is clicked.
	/// </summary>
	private int starCount;
	private const int VIDEO_MONEY = 1000;

	
	protected void Awake()
	{
		if(instance!=null && instance!=this){
			Debug.LogWarning(instance.name+" instance should be singleton!");
		}else{
			instance = this;
		}
	}
	
	/// <summary>
	/// Every mission button shares OnClick, which finds the clicked one by comparing GameObjects.
	/// </summary>
	void OnEnable()
    {
		AddBtnDelegateEvent(uiGetter.btLastChapter, OnClick);
		AddBtnDelegateEvent(uiGetter.btNextChapter, OnClick);
		AddBtnDelegateEvent(uiGetter.bkbutton, OnClick);
		AddBtnDelegateEvent(uiGetter.btBack, OnClick);
		
		for(int i=0;i<uiGetter.missionItems.Length;i++){
			AddBtnDelegateEvent(uiGetter.missionItems[i].btMission, OnClick);
		}
    }


    void OnDisable()
    {
        RemoveBtnDelegateEvent(uiGetter.btLastChapter, OnClick);
		RemoveBtnDelegateEvent(uiGetter.btNextChapter, OnClick);
		RemoveBtnDelegateEvent(uiGetter.bkbutton, OnClick);
		RemoveBtnDelegateEvent(uiGetter.btBack, OnClick);
		
		for(int i=0;i<uiGetter.missionItems.Length;i++){
			RemoveBtnDelegateEvent(uiGetter.missionItems[i].btMission, OnClick);
		}
	}
	
	/// <summary>
	/// bkbutton and btBack are not removed here. OnDisable normally runs before OnDestroy and has
	/// already removed them.
	/// </summary>
	void OnDestroy(){
        RemoveBtnDelegateEvent(uiGetter.btLastChapter, OnClick);
		RemoveBtnDelegateEvent(uiGetter.btNextChapter, OnClick);
	
		for(int i=0;i<uiGetter.missionItems.Length;i++){
			RemoveBtnDelegateEvent(uiGetter.missionItems[i].btMission, OnClick);
		}
        if(instance==this){
            instance = null;
        }
	}
	
	/// <summary>
	/// Dispatches on the clicked GameObject. The empty free-gold branch keeps that button's clicks
	/// out of the mission search below.
	/// </summary>
	void OnClick(GameObject bt){
		if(bt == uiGetter.bkbutton)
        {
            uiGetter.tip.SetActive(false);
        }
		else if(bt == uiGetter.btBack){
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
		else if(bt == uiGetter.btLastChapter){
            // move2last returns false while the strip is animating or already at the first
            // chapter, so the index and buttons change only when the strip really moves.
            if (MonoInstance<UIChapterList>.instance.move2last()) {
	            currentChapter -- ;
	            refreshChapterTxt();
	            refreshLastNextBt();
            }
		}else if(bt == uiGetter.btNextChapter){
            if (MonoInstance<UIChapterList>.instance.move2next()) {
	            currentChapter ++ ;
	            refreshChapterTxt();
	            refreshLastNextBt();
            }
		}else if (bt == uiGetter.btnFreeGold) {
			
		}else{
			// Only missions up to and including the highest unlocked index are searched, so clicks
			// on locked items do nothing.
			for(int i=0;i<= GameController.getUnlockedMission();i++){
				GameObject btMission = uiGetter.missionItems[i].btMission;
				if(bt==btMission){

					// The gate applies only to the newest unlocked mission when it opens a
					// chapter. Example, if CHAPTER_MISSION_AMOUNTS were 10: i = 20 gives chapter 2
					// and needs chapterUnlockNeedStarCount[2] stars. Once mission 21 is unlocked,
					// replaying mission 20 skips the check.
					if(i == GameController.getUnlockedMission() && i % GameController.CHAPTER_MISSION_AMOUNTS ==0){
						int chapter = (i / GameController.CHAPTER_MISSION_AMOUNTS);
						int needCount = GameController.chapterUnlockNeedStarCount[chapter];
						if(starCount < needCount){
                            showStarHint(needCount);
							return;
						}
					}
					
					// Career settings are stored before loadNextScene so the loaded scene starts
					// the chosen level; the analytics label uses the 1-based mission number.
					GameController.mainMenuOutMode = 1;
					GameController.setCareerLevel(i);
					GameController.loadNextScene();
					string level = GameTextDes.Instance.text_tile_mission + (i+1).ToString();
					Umeng.GA.StartLevel(level);
					break;
				}
			}
		}
	}


    private void SetVideoTime()
    {
    }

    private void ResetVideoTime()
    {
    }
	
	/// <summary>
	/// Also hides the platform feature view that show displays.
	/// </summary>
	public override void hide(){
		base.hide();
		Platform.hideFeatureView();
	}
	
	protected override void internalCreateUI ()
	{
		// The prefab root must carry UIChapterGetter; if creation fails, uiGetter keeps its
		// previous value.
		GameObject obj = creator.createUI(this.transform, prefabName);
		if(obj!=null){
			uiGetter = obj.GetComponent<UIChapterGetter>();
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
	
	public override void onButtonClick (MyButton bt)
	{
		
	}
	
	protected override void onInternalUIInit ()
	{
		// init clones the chapter pages and builds missionItems, which OnClick and every refresh
		// index, before base initialization runs.
		uiGetter.init();
		base.onInternalUIInit ();
	}
	
	/// <summary>
	/// Works in two passes. The first gives each item its stars and a view state from
	/// GameController: 0 locked, 1 gunner, 2 other. The second uses the locked sprite that state 0
	/// assigns to find the newest reachable mission.
	/// </summary>
	private void refreshChapterListView(){
		for(int i=0;i<uiGetter.missionItems.Length;i++){
			bool isNightMode = GameController.missionNightModeList[i];
			if(i<=GameController.getUnlockedMission()){
				uiGetter.missionItems[i].setStars(GameController.getMissionStar(i));
				if(GameController.isMissionGunner(i)){
					uiGetter.missionItems[i].setStateView(1, isNightMode);
				}else{
					uiGetter.missionItems[i].setStateView(2, isNightMode);
				}
			}else{
				uiGetter.missionItems[i].setStateView(0, isNightMode);
			}
		}
        // Stops one short because each item looks at its successor. Every unlocked item shows the
        // marker with its tweens off. An unlocked item followed by a locked one also gets the
        // pulsing tweens, and its UIButtonOffset is off. Example: if mission 4 is the highest
        // unlocked, items 0–4 show the marker, only item 4 animates, and items 5 onward hide it.
        for (int i = 0; i < uiGetter.missionItems.Length - 1; i++)
        {
            if (uiGetter.missionItems[i].btMission.GetComponent<UIButton>().normalSprite != "94")
            {
                uiGetter.missionItems[i].currentmission.GetComponent<UISprite>().enabled = true;
                uiGetter.missionItems[i].currentmissiondot.GetComponent<UISprite>().enabled = true;
                uiGetter.missionItems[i].currentmission.GetComponent<TweenAlpha>().enabled = false;
                uiGetter.missionItems[i].currentmission.GetComponent<TweenScale>().enabled = false;
                uiGetter.missionItems[i].btMission.GetComponent<TweenPosition>().enabled = false;
                if ((uiGetter.missionItems[i].btMission.GetComponent<UIButton>().normalSprite != "94") && (uiGetter.missionItems[i + 1].btMission.GetComponent<UIButton>().normalSprite == "94"))
                {
                    uiGetter.missionItems[i].currentmission.GetComponent<TweenAlpha>().enabled = true;
                    uiGetter.missionItems[i].currentmission.GetComponent<TweenScale>().enabled = true;
                    uiGetter.missionItems[i].btMission.GetComponent<TweenPosition>().enabled = true;
                    uiGetter.missionItems[i].btMission.GetComponent<UIButtonOffset>().enabled = false;
                }

            }
            else
            {
                uiGetter.missionItems[i].currentmission.GetComponent<UISprite>().enabled = false;
                uiGetter.missionItems[i].currentmissiondot.GetComponent<UISprite>().enabled = false;
                uiGetter.missionItems[i].btMission.GetComponent<TweenPosition>().enabled = false;
            }
        }
        // The last item has no successor, so it never shows the marker or the movement tween.
        uiGetter.missionItems[uiGetter.missionItems.Length - 1].currentmission.GetComponent<UISprite>().enabled = false;
        uiGetter.missionItems[uiGetter.missionItems.Length - 1].currentmissiondot.GetComponent<UISprite>().enabled = false;
        uiGetter.missionItems[uiGetter.missionItems.Length - 1].btMission.GetComponent<TweenPosition>().enabled = false;
	}
	
	private void refreshChapterTxt(){
		// The shown number is 1-based: currentChapter 0 appears as 1.
		uiGetter.txtChapter.text = (Localization.Get("text_title_lv") + " " + (currentChapter+1));
	}

    private void refreshLastNextBt(){
		// Index 8 is the last of the nine chapters set in show. The next button is disabled there,
		// and the previous button is disabled at index 0.
		if(currentChapter == 0){
			uiGetter.btLastChapter.GetComponent<UIButton>().isEnabled = false;
			uiGetter.btNextChapter.GetComponent<UIButton>().isEnabled = true;
		}else if(currentChapter == 8){
			uiGetter.btLastChapter.GetComponent<UIButton>().isEnabled = true;
			uiGetter.btNextChapter.GetComponent<UIButton>().isEnabled = false;
		}else{
			uiGetter.btLastChapter.GetComponent<UIButton>().isEnabled = true;
			uiGetter.btNextChapter.GetComponent<UIButton>().isEnabled = true;
		}
	}
	
	private void refreshMissionTxt(){
		for(int i=0;i<uiGetter.missionItems.Length;i++){
			uiGetter.missionItems[i].txtNum.text = (Localization.Get("text_tile_mission")+"  " + (i+1).ToString());
		}
	}
	
	/// <summary>
	/// Sums stars of missions below the highest unlocked index, so the newest unlocked mission is
	/// left out. Example: unlocked index 3 with stars 3, 2 and 1 on missions 0–2 gives 6.
	/// </summary>
	private void refreshStarCount(){
		int count = 0;
		for(int i=0;i< GameController.getUnlockedMission();i++){
			count += GameData.missionStarList[i];
		}
		starCount = count;
		uiGetter.txtStarCount.text = count.ToString();
	}
	
	public override void show(){
		base.show();

		// Set before the strip is positioned; move2next uses it to bound the last chapter.
		uiGetter.chapterList.chapterCount = 9;
		
		refreshChapterListView();
		Platform.showFeatureView();
		GameController.gameMode = GameMode.CAREER;
		// The strip jumps to the stored chapter without animation; the labels and buttons are then
		// refreshed to match.
		currentChapter = GameController.getChapterIndex();
		uiGetter.chapterList.showChapter(currentChapter);
		
		refreshChapterTxt();
		refreshLastNextBt();
		refreshMissionTxt();
		refreshStarCount();
	    // Hides any star hint left open from an earlier visit.
	    uiGetter.tip.SetActive(false);
	}
	
	public override void showImp ()
	{
		base.showImp ();
		// Also shows the shared head bar.
		UIHead.instance.showImp();
	}

    private void showStarHint(int needCount)
    {
        // The message is two localized parts around the required star count.
        uiGetter.txtHintCollectStar.text = Localization.Get("_unlockchapter_front") + needCount + Localization.Get("_unlockchapter_back");
        uiGetter.tip.SetActive(true);
	    uiGetter.animHintCollectStar.Play();
    }

    void Update()
    {
        // A press plays the hide clip only while the hint label is enabled and the show animation
        // has finished, so presses during playback don't cut it short.
        if (Input.GetMouseButtonDown(0) && uiGetter.txtHintCollectStar.enabled && !uiGetter.animHintCollectStar.isPlaying)
        {
            uiGetter.animHintCollectStar.Play("ui_chapter_star_hint_hide");
        }
    }
	

	
	
}
