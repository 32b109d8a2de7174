/*
 * Base for show and hide transitions. The shown subclasses override startShow and startHide and
 * keep state non-NULL while running, which is what isAnimating reports. At the end they reset
 * state and raise the matching over event.
 */
using UnityEngine;


public class UIShowHideAnimBase : MonoBehaviour 
{
    public enum ShowHideAnimState
    {
        NULL,
        SHOWING,
        HIDING
    };

    public delegate void ShowHideAnimEvent(UIShowHideAnimBase showHideAnim);

    public ShowHideAnimState state = ShowHideAnimState.NULL;
    public float timeFlag = 0;
 
    public ShowHideAnimEvent onShowAnimOver;
    public ShowHideAnimEvent onHideAnimOver;

	public virtual bool isAnimating()
	{
		return state != ShowHideAnimState.NULL;
	}

	public virtual void startHide()
	{ 
		
	}
	public virtual void startShow()
	{ 
		
	}
	
	
}
