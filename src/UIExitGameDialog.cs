/*
 * Runs the exit confirmation dialog. show asks Platform whether a small full-screen ad will appear
 * and picks one of two layouts. With the ad, the exit ad is shown, the no-ads frame is hidden, and
 * the title and bottom move to the first anchors. Without it, the frame is shown and the second
 * anchors are used. When the platform reports the ad closed, the dialog switches to the no-ad
 * layout if it is still active; hide also hides that ad.
 */
using UnityEngine;

public class UIExitGameDialog : UIDialogBase
{
	public UIExitGameDialogGetter uiGetter;
	
	public static UIExitGameDialog instance;
	
	protected void Awake()
	{
		if(instance!=null && instance!=this){
			Debug.LogWarning(instance.name+" instance should be singleton!");
		}else{
			instance = this;
		}
	}
	
	public override void hide(){
		base.hide();
		Platform.hideFullScreenSmall();
	}
	
	protected override void internalCreateUI ()
	{
		GameObject obj = creator.createUI(this.transform, prefabName) ;
		if(obj!=null){
			uiGetter = obj.GetComponent<UIExitGameDialogGetter>();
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
	    // OK quits through Platform and then Unity, cancel returns to the previous UI, and more
	    // games opens the platform's list.
	    if (bt == uiGetter.btOk) {
			Platform.quitGame();
			Application.Quit();
			Debug.Log("unity quit");
			return;
		} else if (bt == uiGetter.btCancel) {
			UISwitcher.instance.backToLastUI();
			return;
		} else if (bt == uiGetter.btMoregames) {
			Platform.showMoreGames();
		}
	}

    protected void OnDestroy(){
        if(instance==this){
            instance = null;
        }
    }
	public void onPlatfomFullScreenSmallClosed()
	{
        Debug.Log("onPlatfomFullScreenSmallClosed");
        // The getter may be gone or inactive when the callback arrives, so the layout changes only
        // while the dialog is shown.
        if (uiGetter != null && uiGetter.gameObject.active)
        {
            updateView(false);
        }
	}

    private void setLocalPosZero(Transform trans)
    {
        // Keeps z, so only x and y snap to the new anchor.
        trans.localPosition = new Vector3(0f, 0f, trans.localPosition.z);
    }

    public override void show()
    {
        base.show();

        updateView(Platform.willShowFullScreenSamll());
    }

    private void updateView(bool isShowAds)
    {
        if (isShowAds)
        {
            Platform.showFullScreenSmallExit();
            uiGetter.imgNoAdsFrame.enabled = false;
            uiGetter.title.parent = uiGetter.posTitle1;
            setLocalPosZero(uiGetter.title);
            uiGetter.bottom.parent = uiGetter.posBottom1;
            setLocalPosZero(uiGetter.bottom);
        }
        else
        {
            uiGetter.imgNoAdsFrame.enabled = true;
            uiGetter.title.parent = uiGetter.posTitle2;
            setLocalPosZero(uiGetter.title);
            uiGetter.bottom.parent = uiGetter.posBottom2;
            setLocalPosZero(uiGetter.bottom);
        }
    }
}
