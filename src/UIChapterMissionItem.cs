/*
 * Shows one mission's map button: its star icons, plus a view state that picks the button sprite,
 * number label, star background and night-mode icon.
 */
using UnityEngine;

public class UIChapterMissionItem : MonoBehaviour
{
	public GameObject btMission;
	public UISprite[] imgStars;
	public Texture texLocked;
	public Texture texGunner;
	public Texture texHighway;
	public UILabel txtNum;
	public UISprite imgNightMode;
    public UISprite currentmission;
    public UISprite currentmissiondot;
    public GameObject starbk;
    public UISprite[] imgstarsbk;
	
	/// <summary>
	/// Lights the first starCount stars and shows the empty background for the rest; for example, 2
	/// lights stars 0 and 1. Counts at or above the array length light all of them.
	/// </summary>
	public void setStars(int starCount){
		for(int i=0;i<imgStars.Length;i++){
			if(i<starCount){
                imgStars[i].enabled =true;
                imgstarsbk[i].enabled = false;
			}else{
                imgStars[i].enabled =false;
                imgstarsbk[i].enabled = true; 
			}
		}
	}
	
	private int currentViewState = -1;
	public void setStateView(int state, bool isNightMode){
		currentViewState = state;
		// State 0 is locked: it sets the sprite UIChapter.refreshChapterListView tests for, a
		// fixed size, and hides the stars and number. State 1 and any other value get the unlocked
		// sprites.
		if(state == 0){
            btMission.GetComponent<UIButton>().normalSprite = "94";
            btMission.transform.GetComponent<UISprite>().SetDimensions(36, 63);
            starbk.SetActive(false);
            for (int i = 0; i < imgStars.Length; i++) {
                imgStars[i].enabled =false;
            } 
			txtNum.enabled = false; 
		}else if(state == 1){
            btMission.GetComponent<UIButton>().normalSprite = "icon_map_3";
            starbk.SetActive(true);
			txtNum.enabled = true;
		}else{
            btMission.GetComponent<UIButton>().normalSprite = "icon_map_4";
            starbk.SetActive(true);
			txtNum.enabled = true;
		}
		
		// The night-mode icon is never shown on a locked mission.
		if(state == 0){
			imgNightMode.enabled = false;
		}else{
			imgNightMode.enabled = isNightMode;
		}
	}
}
