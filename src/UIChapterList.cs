/*
 * Slides a horizontal strip of chapter pages spaced 1280 units apart. An accepted move request
 * starts a tween that Update plays over moveTime seconds, eased by curve.
 */
using UnityEngine;

public class UIChapterList : MonoInstance<UIChapterList>
{
	public int chapterCount = 4;
	
	public Transform transformRoot;
	
	public float moveTime = 1f;
	public AnimationCurve curve;
	
	private bool isMoving;
	private float startPos;
	private float endPos;
	private float timeFlag;
	
	/// <summary>
	/// Returns false and leaves the position unchanged while a move runs or when x is already about
	/// 0, the first chapter.
	/// </summary>
	public bool move2last(){
		if(isMoving){
			return false;
		}
		if(transformRoot.localPosition.x > -0.001f){
            return false;
        }
		
		
		startPos = transformRoot.localPosition.x;
		endPos = startPos + 1280f;
		isMoving = true;
        timeFlag = 0f;
        return true;
	}
	
	public bool move2next(){
		if(isMoving){
			return false;
		}
		
		
		// The last chapter sits at -(chapterCount - 1) × 1280. With chapterCount 9 that is -10240,
		// and no move is allowed from there.
		if(transformRoot.localPosition.x < -(chapterCount-1)*1280 + 0.001f){
            return false;
        }
		
		startPos = transformRoot.localPosition.x;
		endPos = startPos - 1280f;
		isMoving = true;
        timeFlag = 0f;
        return true;
	}
	
	public void showChapter(int index){
		transformRoot.localPosition = new Vector3(-index*1280, 0f, 0f);
	}
	
	void Start(){
		// Start replaces any inspector value with this object's own transform.
		transformRoot = this.transform;
	}
	
	void Update(){
		if(isMoving){
			timeFlag += Time.deltaTime ;
			// Clamping to moveTime makes the final frame evaluate the curve at 1 before the move
			// ends.
			if(timeFlag > moveTime){
				timeFlag = moveTime;
				isMoving = false;
			}
			
			transformRoot.localPosition = new Vector3(Mathf.Lerp(startPos, endPos, curve.Evaluate(timeFlag/moveTime)), 0f, 0f);
		}
	}
}
