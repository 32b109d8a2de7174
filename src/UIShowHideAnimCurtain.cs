/*
 * Fades a full-screen curtain sprite. Showing fades it from opaque to clear and then disables it;
 * hiding fades it from clear to opaque and leaves it up. Update advances timeFlag each frame while
 * a state is set and raises the matching over event once timeFlag passes animTime.
 */
using UnityEngine;

public class UIShowHideAnimCurtain : UIShowHideAnimBase 
{
	/// <summary>
	/// Maps 0.5 s of elapsed time onto Lerp's 0 to 1 range. At timeFlag 0.25 the blend is 0.5, and
	/// Lerp clamps anything past 1.
	/// </summary>
	private const float delta_num = 1.0f/0.5f;
	public UISprite curtain;
	private Color allCoverColor = new Color(1f,1f,1f,1f);
	private Color allTransparentColor = new Color(1f,1f,1f,0f);
	private float animTime = 0.5f;

    public override void startHide()
    {
        curtain.color = allTransparentColor;
        curtain.enabled = true;
        timeFlag = 0;
        state = ShowHideAnimState.HIDING;
    }

    public override void startShow()
    {
        curtain.color = allCoverColor;
        curtain.enabled = true;
        timeFlag = 0;
        state = ShowHideAnimState.SHOWING;
        
        curtain.transform.localScale = 2*Vector3.one;
    }

    void Update()
    {
        if (state == ShowHideAnimState.SHOWING)
        {
            timeFlag += Time.deltaTime;
            curtain.color = Color.Lerp(allCoverColor, allTransparentColor, timeFlag* delta_num);

            if (timeFlag > animTime)
            {
                state = ShowHideAnimState.NULL;
                if (onShowAnimOver != null)
                {
                    onShowAnimOver(this);
                }
				curtain.enabled = false;
            }
        }
        else if (state == ShowHideAnimState.HIDING)
        {
            timeFlag += Time.deltaTime;
            curtain.color = Color.Lerp(allTransparentColor, allCoverColor, timeFlag * delta_num);

            if (timeFlag > animTime)
            {
                state = ShowHideAnimState.NULL;
                if (onHideAnimOver != null)
                {
                    onHideAnimOver(this);
                }
            }
        }
    }
}
