/*
 * Plays named clips on an Animation component for show and hide, and finishes at once when a clip
 * is missing. While a clip runs, Update polls isPlaying and calls onAnimShowOver or onAnimHideOver
 * when it stops. Those two methods are public; each clears state before raising its event.
 */
using System;
using UnityEngine;

public class UIShowHideAnimtion : UIShowHideAnimBase
{
    public Animation animationHolder;
    public String strShowAnim = "ui_show";
    public String strHideAnim = "ui_hide";

    public void onAnimHideOver()
    {
        state = ShowHideAnimState.NULL;
        if (onHideAnimOver != null)
        {
            onHideAnimOver(this);
        }
    }

    public void onAnimShowOver()
    {
        state = ShowHideAnimState.NULL;
        if (onShowAnimOver != null)
        {
            onShowAnimOver(this);
        }

    }
    
    public override void startHide()
    {
        // Animation's string indexer yields null for an unknown clip name, so a missing clip
        // completes the hide immediately.
        if( animationHolder[strHideAnim] != null)
        {
            state = ShowHideAnimState.HIDING;
            animationHolder.Play(strHideAnim);
        }
        else
        {
            onAnimHideOver();
        }
    }
    
    public override void startShow()
    {
        if (animationHolder[strShowAnim] != null)
        {
            state = ShowHideAnimState.SHOWING;
            animationHolder.Play(strShowAnim);
        }
        else
        {
            onAnimShowOver();
        }
    }

    void Update()
    {
        if (state == ShowHideAnimState.SHOWING)
        {
            if (!animationHolder.isPlaying)
            {
                onAnimShowOver();
            }
        }
        else if (state == ShowHideAnimState.HIDING)
        {
            if (!animationHolder.isPlaying)
            {
                onAnimHideOver();
            }
        }
    }
}
