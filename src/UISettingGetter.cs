/*
 * Holds the settings screen's widget references and art lists for UISetting, and subscribes
 * UISetting's click handler to six buttons when it wakes. Awake goes through
 * UISetting.GetInstance, so the screen is found even if its own Awake hasn't run. OnDestroy
 * removes the same six subscriptions unless the static instance is already cleared.
 */
using UnityEngine;

public class UISettingGetter : MonoBehaviour
{
	public GameObject btExit;
	
	public GameObject btSound;
	public GameObject btMusic;
	
	
	public GameObject btResetData;

	public GameObject btCtrlGravity;
	public GameObject btCtrlButton;
	
	public GameObject sliderMusic;
	public GameObject sliderSound;
	
	public GameObject silderSensitivity;

	public GameObject ojHighwayCtrl;

	/// <summary>
	/// UISetting.setBtSelect reads each list as a pair: index 0 is the selected art and index 1 the
	/// unselected art.
	/// </summary>
	public Texture[] texSelectedList;
    public Texture[] texGravityCtrlList;
    public Texture[] texBtCtrlList;


	
	
	void Awake ()
	{
		AddBtnDelegateEvent(btSound, UISetting.GetInstance().SettingButtonClick);
		AddBtnDelegateEvent(btMusic, UISetting.GetInstance().SettingButtonClick);
		AddBtnDelegateEvent(btExit, UISetting.GetInstance().SettingButtonClick);
	    AddBtnDelegateEvent(btCtrlGravity, UISetting.GetInstance().SettingButtonClick);
	    AddBtnDelegateEvent(btCtrlButton, UISetting.GetInstance().SettingButtonClick);
	    AddBtnDelegateEvent(btResetData, UISetting.GetInstance().SettingButtonClick);
	}
	
	void OnDestroy()
	{
        if (UISetting.instance == null)
        {
            return;
        }
        RemoveBtnDelegateEvent(btSound, UISetting.instance.SettingButtonClick);
		RemoveBtnDelegateEvent(btMusic, UISetting.instance.SettingButtonClick);
		RemoveBtnDelegateEvent(btExit, UISetting.instance.SettingButtonClick);
	    RemoveBtnDelegateEvent(btCtrlGravity, UISetting.instance.SettingButtonClick);
	    RemoveBtnDelegateEvent(btCtrlButton, UISetting.instance.SettingButtonClick);
	    RemoveBtnDelegateEvent(btResetData, UISetting.instance.SettingButtonClick);
	}
	
	/// <summary>
	/// Skips null buttons, so unassigned slots are ignored; UIEventListener.Get supplies the
	/// listener that onClick is added to.
	/// </summary>
	protected void AddBtnDelegateEvent(GameObject _btn, UIEventListener.VoidDelegate _btnDelegate)
	{
		if (_btn != null)
		{
			UIEventListener _listener = UIEventListener.Get(_btn);
			_listener.onClick += _btnDelegate;
		}
	}
	
	protected void RemoveBtnDelegateEvent(GameObject _btn, UIEventListener.VoidDelegate _btnDelegate)
	{
		if (_btn != null)
		{
			UIEventListener _listener = UIEventListener.Get(_btn);
			_listener.onClick -= _btnDelegate;	
		}
	}
}
