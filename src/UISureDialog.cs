/*
 * Fills in and opens the shared confirm dialog, then leaves the caller's one handler on OK and on
 * both cancel buttons until the caller removes it. For a dialog, UISwitcher.changeUI keeps the
 * screen below it shown.
 */
using UnityEngine;

/// <summary>
/// A yes-or-no dialog. The caller's handler goes on every button and tells them apart; the
/// caller takes it off again with DestoryShowDialog.
/// </summary>
public class UISureDialog : UIDialogBase
{
	public UISureDialogGetter uiGetter;
	public static UISureDialog instance;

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

	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		uiGetter = null;
	}

	public void showSureDialog1(string text, UIEventListener.VoidDelegate callback, bool isShowCancel, bool isShowCancel2)
	{
		// uiGetter is written before changeUI shows the dialog, so it must already be set.
		uiGetter.txtContent.text = text;
		uiGetter.btCancel.SetActive(isShowCancel);
		uiGetter.btCancel2.SetActive(isShowCancel2);
		// The handler is added even to a hidden cancel button. Calling this again before
		// DestoryShowDialog adds the handler twice, so one click runs it twice.
		AddBtnDelegateEvent(uiGetter.btOk, callback);
		AddBtnDelegateEvent(uiGetter.btCancel, callback);
		AddBtnDelegateEvent(uiGetter.btCancel2, callback);
		MonoInstance<UISwitcher>.instance.changeUI(this);
	}

	public void DestoryShowDialog(UIEventListener.VoidDelegate callback)
	{
		RemoveBtnDelegateEvent(uiGetter.btOk, callback);
		RemoveBtnDelegateEvent(uiGetter.btCancel, callback);
		RemoveBtnDelegateEvent(uiGetter.btCancel2, callback);
	}
}
