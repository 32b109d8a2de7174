using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sprite animation takes a collection of sprites with names like "Idle0042" and convinces
/// them to run like a flip book when the time comes.
/// </summary>

[RequireComponent(typeof(UISprite))]
public class UISpriteAnimationFixed : MonoBehaviour
{
	/// <summary>
	/// Frame count after filtering by prefix; below two frames Update only hides the sprite.
	/// </summary>
	public int frames { get { return mSpriteNames.Count; } }

	/// <summary>
	/// In frames per second. <="0" to stop the animation.
	/// </summary>

	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }


	/// <summary>
	/// Whether or not the sprite should loop to the beginning when it reached the end.
	/// </summary>

	public bool loop { get { return mLoop; } set { mLoop = value; } }

	/// <summary>
	/// Should the animation be running?
	/// </summary>

	public bool isPlaying { get { return mActive; } }

	/// <summary>
	/// Sprite name's prefix. First lets sort all sprite names with the specified prefix into mSpriteNames. An atlas sprite could be named "Run0001", for example, so the prefix should be "Run".
	/// </summary>

	public string namePrefix { get { return mPrefix; } set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } } }


	// Cached and saved values
	public int mFPS = 30;
	public string mPrefix = "";
	public bool mLoop = true;
	
	private bool mActive = true;
	private float mDelta = 0f;
	private int mIndex = 0;
	private List<string> mSpriteNames = new List<string>();
	private UISprite mSprite;


	/// <summary>
	/// When true the first cycle plays at once; otherwise it starts after a random delay of up to
	/// deltaTime.
	/// </summary>
	public bool showNow;
	/// <summary>
	/// Seconds to wait between cycles, counted from the end of the last one.
	/// </summary>
	public float deltaTime;
	public float dt;
	private float lastAnimationTime;

	/// <summary>
	/// Shorter names sort first, so "Run10" follows "Run9" without zero padding.
	/// </summary>
	private int namePrefixComparer(string a1, string a2){
		if(a1.Length > a2.Length){
			return 1;
		}else if(a1.Length < a2.Length){
			return -1;
		}
		return a1.CompareTo(a2);
	}
	private void RebuildSpriteList ()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		
		if (mSprite != null && mSprite.atlas != null)
		{
			List<UISpriteData> sprites = mSprite.atlas.spriteList;

			for (int i = 0, imax = sprites.Count; i < imax; ++i)
			{
				UISpriteData sprite = sprites[i];

				// An empty prefix takes every sprite in the atlas.
				if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix))
				{	
					mSpriteNames.Add(sprite.name);
				}
			}
			mSpriteNames.Sort (namePrefixComparer);
		}
	}


	/// <summary>
	/// Reset the animation to the beginning.
	/// </summary>

	public void Reset()
	{
		mActive = true;
		mIndex = 0;
	}

	void Start ()
	{
		RebuildSpriteList();


		if (!showNow) {
			// Random offset staggers copies of this animation so they do not flip in step.
			lastAnimationTime = Time.time + Random.Range(0, deltaTime);
		} else {
			lastAnimationTime = 0;
		}
	}


	void Update ()
	{
		if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0f)
		{//lastAnimationTime=若為零初始開始播放。
			// Zero or less means play now; Start sets it to zero when showNow is on.
			if (Time.time > lastAnimationTime + deltaTime || lastAnimationTime <= 0)
			{


				mDelta += Time.deltaTime;
				float rate = 1f / mFPS;
				if (rate < mDelta)
				{
					// Subtracts one frame period and keeps the rest, so frames catch up smoothly:
					// at 30 fps the rate is about 0.033 s.
					mDelta = (rate > 0f) ? mDelta - rate : 0f;
					
					//播出
					if (mActive && mIndex < mSpriteNames.Count)
					{
						mSprite.alpha = 1f;
						mSprite.spriteName = mSpriteNames[mIndex];
					}
					
					//重置
					if (mIndex >= mSpriteNames.Count)
					{
						mIndex = 0;
						// Without looping the animation stops here and the sprite is hidden until
						// Reset.
						mActive = loop;
						
						mDelta = 0;
						
						// Rests the time for when the deplays start again.
						lastAnimationTime = Time.time;
					}
					else ++mIndex;
				}
				// Returning here keeps the sprite visible; every other path, including the wait
				// between cycles, hides it.
				return;
			} 
		}
		// Hides it
		mSprite.alpha = 0f;
	}
}
