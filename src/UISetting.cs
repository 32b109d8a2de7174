/*
 * Runs the settings screen in one of three contexts chosen by showState. It toggles music and
 * sound, switches highway control between gravity and buttons, and offers a data reset through the
 * shared confirm dialog. SettingButtonClick is the single click handler for the screen's own
 * buttons and, during a reset, for the confirm dialog's buttons too, telling them apart by
 * comparing the clicked object. Flag changes go straight into GameData and are saved when the
 * screen hides. show redraws the sound and music art, and showImp hides the widgets that don't
 * apply to showState.
 */
using UnityEngine;

public class UISetting : UIBase 
{
    /// <summary>
    /// Selects which widgets showImp hides. MENU_SETTING hides sensitivity and highway control,
    /// GUNNER_SETTING hides reset and highway control, and HIGHWAY_SETTING hides reset and
    /// sensitivity.
    /// </summary>
    public enum ShowState
    {
        MENU_SETTING,
        GUNNER_SETTING,
        HIGHWAY_SETTING
    }
    public UISettingGetter uiGetter;
    public ShowState showState;

    public static UISetting instance;
    protected void Awake()
    {
        if (instance != null && instance != this)
        {
            Debug.LogWarning(instance.name + " instance should be singleton!");
        }
        else
        {
            instance = this;
        }
    }

    public override void hide()
    {
        base.hide();
        GameData.saveAllData();
    }

    /// <summary>
    /// Falls back to a scene search when no instance is set yet; the getter's Awake reaches the
    /// screen this way.
    /// </summary>
    public static UISetting GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType(typeof(UISetting)) as UISetting;
        }
        return instance;
    }
	protected override void internalCreateUI() {
		GameObject ui = creator.createUI(this.transform, prefabName);
		if(ui != null){
			uiGetter = ui.GetComponent<UISettingGetter>();
			ui.transform.localScale = Vector3.one;
			ui.transform.localPosition = Vector3.zero;
		}
	}

	protected override MonoBehaviour internalGetUIGetter() {
		return uiGetter;
	}
	
	protected override void internalSetUIGetterNull() {
		uiGetter = null;
	}
	


	public void SettingButtonClick(GameObject bt) {
		if (bt == uiGetter.btExit) {
			MonoInstance<UISwitcher>.instance.backToLastUI();
		} else if (bt == uiGetter.btMusic) {
			GameData.isMusicOn = !GameData.isMusicOn;
			setBtSelect(uiGetter.btMusic, GameData.isMusicOn, uiGetter.texSelectedList);
			if (GameData.isMusicOn) {
				MonoInstance<AudioController>.instance.turnOnMusic();
			} else {
				MonoInstance<AudioController>.instance.turnOffMusic();
			}			
		} else if (bt == uiGetter.btSound) {
			GameData.isSoundOn = !GameData.isSoundOn;
			setBtSelect(uiGetter.btSound, GameData.isSoundOn, uiGetter.texSelectedList);
			if (GameData.isSoundOn) {
				MonoInstance<AudioController>.instance.turnOnSound();
			} else {
				MonoInstance<AudioController>.instance.turnOffSound();
			}	
		}
		else if (bt == uiGetter.btResetData) {
            // Passes this same method as the dialog's callback, so the dialog's OK and cancel
            // clicks come back into the branch below.
            UISureDialog.instance.isAddToUIStack = true;
            UISureDialog.instance.showSureDialog1(Localization.Get("text_title_resetConfirm"), SettingButtonClick, true, false);
		}
		else if (bt == UISureDialog.instance.uiGetter.btOk || bt == UISureDialog.instance.uiGetter.btCancel
 			|| bt == UISureDialog.instance.uiGetter.btCancel2) 
        {
            if (bt == UISureDialog.instance.uiGetter.btOk)
            {
                GameData.resetData();
				MonoInstance<UISwitcher>.instance.backToLastUI();
            }
            else if (bt == UISureDialog.instance.uiGetter.btCancel || bt == UISureDialog.instance.uiGetter.btCancel2)
            {
				MonoInstance<UISwitcher>.instance.backToLastUI();
            }
            // Runs after either choice, handing this handler back to the confirm dialog's
            // DestoryShowDialog.
            UISureDialog.instance.DestoryShowDialog(SettingButtonClick);
		}
		else if (bt == uiGetter.btCtrlGravity) {
			// Gravity and button control are exclusive: one flag drives both buttons, so the
			// chosen button gets its selected art and the other its unselected art.
			GameData.isHighwayButtonCtrl = false;
			setBtSelect(uiGetter.btCtrlGravity, !GameData.isHighwayButtonCtrl, uiGetter.texGravityCtrlList);
			setBtSelect(uiGetter.btCtrlButton, GameData.isHighwayButtonCtrl, uiGetter.texBtCtrlList);
		}
		else if (bt == uiGetter.btCtrlButton) {
			GameData.isHighwayButtonCtrl = true;
			setBtSelect(uiGetter.btCtrlGravity, !GameData.isHighwayButtonCtrl, uiGetter.texGravityCtrlList);
			setBtSelect(uiGetter.btCtrlButton, GameData.isHighwayButtonCtrl, uiGetter.texBtCtrlList);
		}
		
	}
	protected void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}
	
	/// <summary>
	/// Index 0 of texList is the selected art and index 1 the unselected art, so isSelected false
	/// picks texList[1]. Both the sprite and the button's normal sprite take that texture's name.
	/// </summary>
	private void setBtSelect(GameObject btn, bool isSelected, Texture[] texList) {
		int index = isSelected ? 0 : 1;
		btn.transform.GetComponent<UISprite> ().spriteName = texList [index].name;
		btn.transform.GetComponent<UIButton> ().normalSprite = texList [index].name;
	}

	private void setBtColor(GameObject btn, bool state) {
		if (state) {
			btn.transform.GetComponent<UISprite> ().color = new Color(1,1,0.5f,1);
		}else {
			btn.transform.GetComponent<UISprite> ().color = new Color(1,1,1,1);
		}
	}

	public override void show() {
		base.show();
		setBtSelect(uiGetter.btSound, GameData.isSoundOn, uiGetter.texSelectedList);
		setBtSelect(uiGetter.btMusic, GameData.isMusicOn, uiGetter.texSelectedList);
	}

	/// <summary>
	/// Runs the base showImp first, then hides the widgets that don't apply; only the highway
	/// context redraws the two control buttons.
	/// </summary>
	public override void showImp() 
	{
		base.showImp();
		switch (showState) 
		{
			case ShowState.MENU_SETTING:
				uiGetter.silderSensitivity.SetActiveRecursively(false);
				uiGetter.ojHighwayCtrl.SetActiveRecursively(false);
				break;
			case ShowState.GUNNER_SETTING:
				uiGetter.btResetData.gameObject.active = false;
				uiGetter.ojHighwayCtrl.SetActiveRecursively(false);
				break;
            case ShowState.HIGHWAY_SETTING:
				uiGetter.btResetData.active = false;
				uiGetter.silderSensitivity.gameObject.SetActiveRecursively(false);
				setBtSelect(uiGetter.btCtrlGravity, !GameData.isHighwayButtonCtrl, uiGetter.texGravityCtrlList);
				setBtSelect(uiGetter.btCtrlButton, GameData.isHighwayButtonCtrl, uiGetter.texBtCtrlList);
				break;			

		}
	}
}
