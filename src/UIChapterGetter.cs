/*
 * Holds the chapter screen's scene references, and in init builds the chapter pages and one flat
 * list of every mission item. chapterOne is cloned CHAPTER_AMOUNTS - 1 times into the same parent,
 * each page 1280 units right of the previous one. The coming-soon page goes after the last
 * chapter.
 */
using UnityEngine;

public class UIChapterGetter : MonoBehaviour
{
	public GameObject btBack;
	public GameObject btLastChapter;
	public GameObject btNextChapter;
	public UILabel txtChapter;
	
	public UIChapterItemsHolder chapterOne;
	public UIChapterItemsHolder[] holders;
	public UIChapterMissionItem[] missionItems;
	
	public UIChapterList chapterList;
	
	public UILabel txtStarCount;
	public UnityEngine.Animation animHintCollectStar;
	public UILabel txtHintCollectStar;
	public UISprite imgHintCollectStar;
	
	public UnityEngine.Transform commingSoon;
	
	public GameObject bkbutton; 
	
	public GameObject tip;
	
	public GameObject btnFreeGold;
	public UILabel label_video_time;
	
	public void init(){
		holders = new UIChapterItemsHolder[GameController.CHAPTER_AMOUNTS];
		holders[0] = chapterOne;
		for(int i=1;i<holders.Length;i++){
			GameObject obj = GameObject.Instantiate(chapterOne.gameObject) as GameObject;
			obj.name = chapterOne.name + (i+1).ToString();
			obj.transform.parent = chapterOne.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3(i*1280f, 0f, 0f);
			holders[i] = obj.GetComponent<UIChapterItemsHolder>();
		}
		// Renamed after cloning, so the clones' suffixes 2, 3, … are appended to the base name
		// rather than to an already-suffixed one.
		chapterOne.name = chapterOne.name+1;
		commingSoon.localPosition = new Vector3(1280f*GameController.CHAPTER_AMOUNTS, 0f, 0f);
		
		// Missions are flattened chapter by chapter: index = chapter × items per chapter + item.
		// With 10 items per holder, chapter 2 item 3 lands at 23. Every holder is a clone of
		// chapterOne, so each has holders[0]'s item count.
		missionItems = new UIChapterMissionItem[holders.Length*holders[0].items.Length];
		for(int i=0;i<holders.Length;i++){
			for(int j=0;j<holders[i].items.Length;j++){
				missionItems[i*holders[i].items.Length + j] = holders[i].items[j];
			}
		}
	}
}
