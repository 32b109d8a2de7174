/*
 * Holds the rate dialog's two buttons and hooks them to UIRateDialog.instance.onButtonClick on
 * Awake, so that instance must already exist by then; OnDestroy unhooks them unless the instance
 * is already cleared.
 */
using UnityEngine;

public class UIRateDialogGetter : MonoBehaviour
{
    public GameObject btRate;
    public GameObject btLater;


    void Awake()
    {
        UIBase.AddBtnDelegateEvent(btRate, UIRateDialog.instance.onButtonClick);
        UIBase.AddBtnDelegateEvent(btLater, UIRateDialog.instance.onButtonClick);
    }

    void OnDestroy()
    {
        if (UIRateDialog.instance == null)
        {
            return;
        }
        UIBase.RemoveBtnDelegateEvent(btRate, UIRateDialog.instance.onButtonClick);
        UIBase.RemoveBtnDelegateEvent(btLater, UIRateDialog.instance.onButtonClick);
    }
}
