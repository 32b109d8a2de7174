/*
 * Sends each button's down, up and click events to uiOwer when it is set and to the dialog itself
 * otherwise, so a dialog can reuse its owner's handlers.
 */
using UnityEngine;

public class UIDialogBase : UIBase
{
	public UIBase uiOwer;
	
	protected override void registerButtonEvent (MyButton bt)
	{
		if(uiOwer != null){
			bt.registerButtonDownEvent(uiOwer.onButtonDown);
			bt.registerButtonUpEvent(uiOwer.onButtonUp);
			bt.registerButtonClickEvent(uiOwer.onButtonClick);
		}else{
			bt.registerButtonDownEvent(onButtonDown);
			bt.registerButtonUpEvent(onButtonUp);
			bt.registerButtonClickEvent(onButtonClick);
		}
	}
}
