/*
 * Runs the main menu scene. On Start it initializes GameController, registers onBuyMoney as its
 * purchase callback, and opens the menu at once or after the platform's launch wait. startGame
 * chooses the starting UI stack from GameController.mainMenuOutMode. Update routes the Escape key
 * to close a small full-screen view, exit through RiseSdk, or step back one UI.
 */
using UnityEngine;
using TinyPle.Downloadable;


public class GameMenuController : MonoInstance<GameMenuController>
{
    public bool isLockBackButton = false;

    public void onBuyMoney(int _money)
    {
        GameData.money += _money;
        // Saves before refreshing the store and head displays, so the new total is stored even if
        // a refresh fails.
        GameData.saveAllData();
        UIStore.instance.refreshMoney(GameData.money);
        UIHead.instance.refreshMoney(GameData.money);

        MonoInstance<AudioController>.instance.play(AudioType.GET_MONEY);
    }

    // Use this for initialization
    void Start()
    {
        GameController.init();
        if (Platform.hasWaitFakeLoadingOver)
        {
            startGame();
            
        }
        else
        {
            // Invoke finds the method by its string name, so renaming startGame would silently
            // stop the menu from opening.
            Invoke("startGame", Platform.lanuchWaitTime);
        }
        GameController.onBuyMoney = this.onBuyMoney;
    }

    void startGame()
    {
        // The flag is set here, so the fake-loading teardown happens only on the first entry, not
        // on later menu returns.
        if (!Platform.hasWaitFakeLoadingOver)
        {
            Platform.disableFakeLoading();
            Platform.disableFeatureScreen();
            Platform.hasWaitFakeLoadingOver = true;
        }
        
        // Mode 0 opens the main menu alone, mode 1 stacks the chapter list on it, and any other
        // value stacks game mode.
        if (GameController.mainMenuOutMode == 0)
        {
            MonoInstance<UISwitcher>.instance.initUI(UIMainMenu.instance, CommonUISwitchAnimType.NULL);
        }
        else if (GameController.mainMenuOutMode == 1)
        {
            UIBase[] arr = {
                                UIMainMenu.instance,
                                UIChapter.instance,
                         };
            MonoInstance<UISwitcher>.instance.initUIWithStack(arr, CommonUISwitchAnimType.UP_DOWN_DOOR);
        }
        else
        {
            UIBase[] arr = {
                                UIMainMenu.instance,
                                UIGameMode.instance,
                         };
            MonoInstance<UISwitcher>.instance.initUIWithStack(arr, CommonUISwitchAnimType.UP_DOWN_DOOR);
        }

        UIHead.instance.refreshMoney(GameData.money);

        MonoInstance<AudioController>.instance.play(AudioType.MENU);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && Platform.isFullScreenSmallShowing() && MonoInstance<UISwitcher>.instance.getCurrentUI(true) != UIExitGameDialog.instance)
        {
            Platform.hideFullScreenSmall();
        }
        else if (MonoInstance<UISwitcher>.GetInstance().getCurrentUI(true) == UIMainMenu.instance)
        {
            // On the main menu, Escape only exits once the menu is ready and the back button is
            // not locked.
            if (UIMainMenu.instance.isReadyAcceptBackButton() && !isLockBackButton && Input.GetKeyDown(KeyCode.Escape))
            {
                RiseSdk.Instance.OnExit();
            }
        }
        else if (MonoInstance<UISwitcher>.GetInstance().getCurrentUI(true) != UIDailyBonus.instance
            && !isLockBackButton && Input.GetKeyDown(KeyCode.Escape))
        {
            MonoInstance<UISwitcher>.GetInstance().backToLastUI();
        }

    }

    private void ExitMenu(string result)
    {
            Application.Quit();
    }
}
