/*
 * Runs the store screen. Coin packs in btBuyList start a payment through RiseSdk, and three
 * special items are bought with in-game money at GameData.itemprice. Awake subscribes PaySuccess
 * to the SDK success event, removing it first so it is added once, and OnDestroy removes it.
 * _indexStore records the last choice; payResult treats 0 to 5 as packs and 6 to 8 as special
 * items. Showing the store also raises the shared header above it and marks items already bought.
 */
using UnityEngine;

public class UIStore : UIBase {
    public UIStoreGetter uiGetter;
    public int money;
    public static UIStore instance;
    public static int _indexStore = 0;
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
        //增加回傳事件監聽
        

        RiseSdkListener.OnPaymentSuccessEvent -= PaySuccess;
        RiseSdkListener.OnPaymentSuccessEvent += PaySuccess;
    }

    public override void hide()
    {
        base.hide();
        Platform.hideFeatureView();
    }

    public override void hideImp()
    {
        base.hideImp();
        // When the main menu's UI is still active beneath, hiding the store also hides the shared
        // header.
        if (UIMainMenu.instance != null)
        {
            if (UIHead.instance != null)
            {
                if (UIMainMenu.instance.uiGetter.gameObject.active)
                {
                    UIHead.instance.hideImp();
                }
            }
        }
    }
    protected override void internalCreateUI()
    {
        GameObject ui = creator.createUI(this.transform, prefabName);
        if (ui != null)
        {
            uiGetter = ui.GetComponent<UIStoreGetter>();
            ui.transform.localPosition = new Vector3(0,0,-35f);
            ui.transform.localScale = Vector3.one;
        }
       
        Platform.instance.CloseBanner();
        Platform.instance.ShowBanner(Platform.AD_POS_TOP, Platform.AD_TYPE_BANNER);
    }

    protected override MonoBehaviour internalGetUIGetter()
    {
        return uiGetter;
    }

    protected override void internalSetUIGetterNull()
    {
        uiGetter = null;
    }

    /// <summary>
    /// Each branch records its item index, then pays with in-game money if there is enough.
    /// Otherwise it only inverts Togitem: with money 300 and itemprice 500, money stays 300.
    /// </summary>
    public void SpecialProps(GameObject bt)
    {
        if (bt == uiGetter.btupcar)
        {
            _indexStore = 6;
            if (GameData.money >= GameData.itemprice)
            {
                GameData.money -= GameData.itemprice;
                GameController.UpgradeAllCarMaxLevel();

            }
            else
            {
                uiGetter.Togitem.value = !uiGetter.Togitem.value;
            }
        }
        else if (bt == uiGetter.btupweapon)
        {
            _indexStore = 7;
            if (GameData.money >= GameData.itemprice)
            {
                GameData.money -= GameData.itemprice;
                GameController.UpgradeAllWeaponMaxLv();
            }
            else
            {
                uiGetter.Togitem.value = !uiGetter.Togitem.value;
            }
        }

        else if (bt == uiGetter.btbulletendless)
        {
            _indexStore = 8;
            if (GameData.money >= GameData.itemprice)
            {
                GameData.money -= GameData.itemprice;
                GameController.UpgradeAllRocketMaxAmounts();
            }
            else
            {
                uiGetter.Togitem.value = !uiGetter.Togitem.value;
            }
        }
    }

    /// <summary>
    /// Clicking pack i starts payment with billing id i, its index in btBuyList. Coins are credited
    /// later by PaySuccess, not here.
    /// </summary>
    public void StoreButtonClick(GameObject bt) {
        if (bt == uiGetter.btBack) {
            MonoInstance<UISwitcher>.instance.backToLastUI();
        } else {
            for (int i = 0; i < uiGetter.btBuyList.Length; i++) {
                 if(bt == uiGetter.btBuyList[i]) {
					_indexStore = i;

				   RiseSdk.Instance.Pay(i);
				   
				   break;
				}            
            }
        }
    }

    /// <summary>
    /// Credits the pack whose billing id the SDK reports, the same number StoreButtonClick passed
    /// to Pay.
    /// </summary>
    private void PaySuccess(int billingId, string data)
    {
        GameController.onSuccessBuyMoney(billingId);
    }   




    /// <summary>
    /// Maps _indexStore to a reward: 0 to 5 go to onSuccessBuyMoney, 6, 7 and 8 upgrade cars,
    /// weapons and rockets, and other values do nothing.
    /// </summary>
    private void payResult(string result)
    {
        if (_indexStore <= 5)
        {
            GameController.onSuccessBuyMoney(_indexStore);
        }
        else
        {
            switch (_indexStore)
            {
                case 6:
                    GameController.UpgradeAllCarMaxLevel();
                    break;
                case 7:
                    GameController.UpgradeAllWeaponMaxLv();
                    break;
                case 8:
                    GameController.UpgradeAllRocketMaxAmounts();
                    break;
            }
        }
    }

	protected void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
        RiseSdkListener.OnPaymentSuccessEvent -= PaySuccess;
	}

    /// <summary>
    /// Labels each pack with the coin amount at the same index of Platform.COINS_ADD, so a value of
    /// 500 shows "x500".
    /// </summary>
    protected override void onInternalUIInit() {
		base.onInternalUIInit();
		for (int i=0;i<uiGetter.txtMoneyAddList.Length;i++) {
			uiGetter.txtMoneyAddList[i].text = "x" + Platform.COINS_ADD[i].ToString();
		}

	}

    /// <summary>
    /// Greys out each special item whose PlayerPrefs key holds 1: the collider is turned off, the
    /// bought sprite and text are set, and the icon and price are hidden. Then it redraws money
    /// here and in the header.
    /// </summary>
    public void updatePropBtn()
    {

		if(PlayerPrefs.GetInt("UPWEAPON",0) == 1)
		{
			uiGetter.btupweapon.GetComponent<BoxCollider>().enabled = false;
			uiGetter.btupweapon.GetComponent<UISprite>().spriteName = "btn.chup2";
			uiGetter.btupweapon.GetComponent<UIButton>().normalSprite = "btn.chup2";
            uiGetter.upweapontext.text = Localization.Get("_buy_ed");
            uiGetter.upweapontext.transform.localPosition = Vector3.zero;
			uiGetter.upweaponicon.SetActive(false);
			uiGetter.cash1.SetActive(false);
		}

        if (PlayerPrefs.GetInt("UPCAR", 0) == 1)
        {
			uiGetter.btupcar.GetComponent<BoxCollider>().enabled = false;
			uiGetter.btupcar.GetComponent<UISprite>().spriteName = "btn.chup2";
			uiGetter.btupcar.GetComponent<UIButton>().normalSprite = "btn.chup2";
            uiGetter.upcartext.text = Localization.Get("_buy_ed");
		    uiGetter.upcartext.transform.localPosition = Vector3.zero;
			uiGetter.upcaricon.SetActive (false);
			uiGetter.cash2.SetActive (false);
        }

        if (PlayerPrefs.GetInt("BULLETENDLESS", 0) == 1)
        {
            uiGetter.btbulletendless.GetComponent<BoxCollider>().enabled = false;
            uiGetter.btbulletendless.GetComponent<UISprite>().spriteName = "btn.chup2";
            uiGetter.btbulletendless.GetComponent<UIButton>().normalSprite = "btn.chup2";
            uiGetter.bultext.text = Localization.Get("_buy_ed");
            uiGetter.bultext.transform.localPosition = Vector3.zero;
			uiGetter.bulicon.SetActive (false);
			uiGetter.cash3.SetActive (false);
        }

	    refreshMoney(GameData.money);
        if (UIHead.instance != null)
        {
            UIHead.instance.refreshMoney(GameData.money);
        }
    }
	/// <summary>
	/// Keeps the value even when the UI isn't built, so show can redraw it later.
	/// </summary>
	public void refreshMoney(int _money) {
		money = _money;
		if (uiGetter != null && uiGetter.txtMoney != null) {
			uiGetter.txtMoney.text = money.ToString();
		}
	}
	
	public override void show() {
		base.show();
		refreshMoney(money);
		Platform.showFeatureView();
		
		if (UIHead.instance != null && uiGetter.ojHead != null) {
			uiGetter.ojHead.SetActiveRecursively (false);
		}
	}

	public override void showImp() 
	{
		base.showImp();

		// Places the shared header 10 depth units above the store, then shows it and lets it take
		// input.
		if (UIHead.instance != null)
        {
			UIHead.instance.setUIDepth(uiDepth + 10);
			UIHead.instance.showImp();
			UIHead.instance.acceptInput();
		}
		updatePropBtn();
	}	
}
