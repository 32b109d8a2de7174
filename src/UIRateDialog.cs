/*
 * Shows a rating prompt as a singleton dialog. Awake registers the instance, internalCreateUI
 * builds the prefab and caches its getter, and onButtonClick handles the getter's two buttons.
 * Choosing rate closes the dialog, sets every entry of GameData.hasMissionRateList to true, saves,
 * and then calls the platform rating hook. Choosing later only closes it.
 */
using UnityEngine;

public class UIRateDialog : UIDialogBase
{

    public UIRateDialogGetter uiGetter;
    public static UIRateDialog instance;
    protected void Awake()
    {
        // A second copy leaves the first as the static instance and only logs a warning.
        if (instance != null && instance != this)
        {
            Debug.LogWarning(instance.name + " instance should be singleton!");
        }
        else
        {
            instance = this;
        }
    }

    protected override void internalCreateUI()
    {
        GameObject ui = creator.createUI(this.transform, prefabName);
        if (ui != null)
        {
            uiGetter = ui.GetComponent<UIRateDialogGetter>();
            ui.transform.localPosition = Vector3.zero;
            ui.transform.localScale = Vector3.one;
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
    public void onButtonClick(GameObject bt)
    {
        if (bt == uiGetter.btRate)
        {
            MonoInstance<UISwitcher>.instance.backToLastUI();
            for (int i = 0; i < GameData.hasMissionRateList.Length; i++)
            {
                GameData.hasMissionRateList[i] = true;
            }
            GameData.saveAllData();

            Platform.rating();

        }
        else if (bt == uiGetter.btLater)
        {
            MonoInstance<UISwitcher>.instance.backToLastUI();
        }
    }
    protected void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
