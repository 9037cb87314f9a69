/*
 * Controls the main menu: Start resets the static game mode and menu state, loads the selected
 * team, moves the AdController into the matching ad state and starts menu music. Most button
 * handlers set static GameModeManager or MenuManager state, instantiate the next menu prefab and
 * destroy this menu's root, so the state must be set before the new menu is created. The knockout
 * and world cup tournaments charge an entry fee through a temporary handler on
 * MatchFeeDialogListener's static confirm event; the handler spends the coins or opens the
 * insufficient-coins dialog, and removes itself in both branches. A daily challenge countdown
 * comes from dates stored in PlayerPrefs by dayCheck and dailyChallenge and is redrawn every frame
 * in LateUpdate.
 */
using UnityEngine;
using System;

public class MainMenuListener : MonoBehaviour
{
    public UILabel coinsLabel, playerName, remainingTime;
    public UISprite flag;
    public GameObject dailyChallengeButton, removeAdsButton;
    public Material playerMat, opponentMat;

    bool challengeAccepted;
    string stringDate;
    string stringNextDate;

    DateTime nextDate;
    DateTime oldDate;
    DateTime newDate;

    int colorType;

    void changePlayerTexture()
    {

    }
    // Use this for initialization
    void Start()
    {
        colorType = GameConstants.getUniformNumber();
        changePlayerTexture();
        if (AdConstants.shoudDisplayAds())
        {
        }

        // Must run before the first LateUpdate, which reads oldDate and nextDate; Start always
        // precedes it.
        dayCheck();
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        GameModeManager.mode = GameModeManager.GameMode.NONE;
        MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;

        GameConstants.loadMySelectedTeam();

        GameObject uiObject = GameObject.FindGameObjectWithTag("UI");
        if (uiObject != null)
        {
            // isfirstTime is static, so only the first main menu shown in a run sends
            // OnBecomeActive; later visits send OnMainMenu.
            if (AdConstants.isfirstTime)
            {
                AdConstants.isfirstTime = false;
                AdConstants.currentState = AdConstants.States.OnBecomeActive;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
            }
            else
            {
                AdConstants.currentState = AdConstants.States.OnMainMenu;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
            }
        }
        GameObject.FindGameObjectWithTag("Header_menu").SetActive(true);
        SoundEffectManager.instance.playMenuBackgroundSound();

        // The reset happens only when that singleton already exists.
        if (CoreLevels.instance != null)
        {
            CoreLevels.instance.resetValues();
        }
    }

    public void teamSelectionButtonClicked()
    {
        Instantiate(InstantiateMenuManager.instance.teamSelection);
        Destroy(transform.root.gameObject);
    }

    void Update()
    {
        // On Android the back button reports as Escape, so back on the main menu quits the app.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void dayCheck()
    {
        // Falls back to a fixed default string when no play date has been saved.
        stringDate = PlayerPrefs.GetString("PlayDate", "07/02/2017 15:42:32");

        nextDate = DateTime.Parse(stringDate);
        nextDate = nextDate.AddDays(1);

        // With no stored NextDate, the fallback is the play date plus one day.
        stringNextDate = PlayerPrefs.GetString("NextDate", nextDate.ToString());
        // DateTime.Parse uses the current culture, as does Convert.ToString in dailyChallenge, so
        // saved strings parse back under the same device settings.
        oldDate = DateTime.Parse(stringDate);

        nextDate = DateTime.Parse(stringNextDate);

    }

    public void LateUpdate()
    {
        newDate = DateTime.Now;

        // TimeSpan.Days counts whole days only, so 23h59m since the play date still counts as 0.
        if (newDate.Subtract(oldDate).Days >= 1)
        {
        }

        else
        {
            // Example: at 20:30:05 with nextDate at 23:00:00 the label reads "Time Left: 2:29:55";
            // Hours ignores whole days, and "f0" adds no zero padding, so 9 seconds shows as "9".
            TimeSpan timeLeft = nextDate.Subtract(DateTime.Now);
            remainingTime.text = "Time Left: " + timeLeft.Hours.ToString("f0") + ":" + timeLeft.Minutes.ToString("f0") + ":" + timeLeft.Seconds.ToString("f0");
        }
    }

    public void youtubeChannelButtonClicked()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    public void KnockOutButtonClicked()
    {

        // Knockout is offered only when the player's region is "League"; other regions get an
        // alert.
        if (ControllerScript.myRegion == "League")
        {
            // isKO_Unlocked returns 1 once the entry fee has been paid.
            if (GameConstants.isKO_Unlocked() == 1)
            {
                GameModeManager.mode = GameModeManager.GameMode.SUDDEN_DEATH;
                Instantiate(InstantiateMenuManager.instance.suddenDeath);
                Destroy(transform.root.gameObject);
            }
            else
            {
                // The handler is subscribed before the fee dialog exists so that the dialog's
                // confirm button reaches it.
                MatchFeeDialogListener.AlertDialogConfirmButtonClicked += KOUnlockMethodCalled;
                MatchFeeDialogListener.descriptionText = "" + GameConstants.suddenDeathTournamentEntryFees;
                MatchFeeDialogListener.winningPrizeValue = "" + GameConstants.coinsToWinSuddenDeathTournament;
                MatchFeeDialogListener.rewardValue = "x    " + GameConstants.totalCoinEarnKOMatchWin;
                MatchFeeDialogListener.enableCloseButton = true;
                Instantiate(InstantiateMenuManager.instance.entryFee);
            }
        }
        else
        {
            AlertDialogManager.descriptionText = "Select league teams from team selection button to play league";
            AlertDialogManager.enableCloseButton = true;
            Instantiate(InstantiateMenuManager.instance.alertMenu);
        }
    }

    public void LeagueButtonClicked()
    {
        // Marks the league as unlocked on every click before the levels menu opens.
        GameConstants.leaguaeUnlock(1);
        GameModeManager.mode = GameModeManager.GameMode.LEAGUE;
        GameModeManager.mode = GameModeManager.GameMode.LEAGUE;
        Instantiate(Resources.Load("Menus/LeaguaeLevelsMenu"));
        Destroy(transform.root.gameObject);
    }



    void KOUnlockMethodCalled()
    {
        // Example: with 300 coins and a 500 fee, neededCoins becomes 200, which the insufficient
        // dialog's Awake shows, since it is set before Instantiate.
        if (GameConstants.getCoins() >= GameConstants.suddenDeathTournamentEntryFees)
        {
            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.suddenDeathTournamentEntryFees);
            // Refreshes the header so it shows the balance after the fee is taken.
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();

            GameConstants.koUnlock(1);
            GameModeManager.mode = GameModeManager.GameMode.SUDDEN_DEATH;
            Instantiate(InstantiateMenuManager.instance.suddenDeath);
            // Destroy is deferred to the end of the frame, so the unsubscribe below still runs.
            Destroy(transform.root.gameObject);

            // Unsubscribing stops a later confirm on another fee dialog from charging again
            // through this handler.
            MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= KOUnlockMethodCalled;
        }
        else
        {
            GameConstants.neededCoins = GameConstants.suddenDeathTournamentEntryFees - GameConstants.getCoins();
            InsufficientAmountDialogListener.descriptionText = "Insufficient Coins";
            Instantiate(InstantiateMenuManager.instance.insufficientMenu);
            MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= KOUnlockMethodCalled;
        }
    }

    public void exitButton()
    {
        Application.Quit();
    }

    public void ClearAllPlayerPreference()
    {
        // Deletes every saved PlayerPrefs key, not just the ones this menu uses.
        PlayerPrefs.DeleteAll();
    }

    public void dailyChallenge()
    {
        challengeAccepted = true;

        if (challengeAccepted)
        {
            // newDate is set to DateTime.Now in each LateUpdate; saving it as PlayDate restarts
            // the one-day wait from this moment.
            String newDateString = Convert.ToString(newDate);
            PlayerPrefs.SetString("PlayDate", newDateString);

            remainingTime.text = "Challenge Accepted...";
        }

        // Static flags are set before the versus menu is created, because that menu reads them.
        ControllerScript.isTorunament = false;
        MenuManager.state = MenuManager.MenuState.FIGHT_MENU;
        GameModeManager.mode = GameModeManager.GameMode.DAILY_CHALLENGE;
        Instantiate(InstantiateMenuManager.instance.versusMenu);
        Destroy(transform.root.gameObject);
    }

    public void quickButtonClicked()
    {
        GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
        Instantiate(InstantiateMenuManager.instance.versusMenu);
        Destroy(transform.root.gameObject);
    }

    public void mapButtonClicked()
    {
        // The world map is the counterpart of knockout: it is open only outside the "League"
        // region.
        if (ControllerScript.myRegion != "League")
        {
            GameModeManager.mode = GameModeManager.GameMode.WORLDMAP;
            Instantiate(InstantiateMenuManager.instance.worldMap);
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Select international teams from team selection button to play challenge mode";
            AlertDialogManager.enableCloseButton = true;
            Instantiate(InstantiateMenuManager.instance.alertMenu);
        }
    }

    /// <summary>
    /// Sets map state, then hands scene loading to ControllerScript before removing this menu.
    /// </summary>
    private void loadMapScene()
    {
        ControllerScript.isTorunament = false;
        MenuManager.state = MenuManager.MenuState.MAP_MENU;
        GameModeManager.mode = GameModeManager.GameMode.MAP;
        ControllerScript.LoadLevelMenuScene();
        Destroy(transform.root.gameObject);
    }

    public void tutorialButtonClicked()
    {

        GameModeManager.mode = GameModeManager.GameMode.TRAINING;

        // With no team name yet, the player goes through customization before training; otherwise
        // the training scene loads directly.
        if (ControllerScript.team1Name == string.Empty)
        {
            Instantiate(Resources.Load("Menus/PlayerCustomizationMenu"));
            Destroy(transform.root.gameObject);
        }
        else
        {
            ControllerScript.LoadTrainingScene();
        }
    }

    public void settingsButtonClicked()
    {
        Instantiate(InstantiateMenuManager.instance.settingMenu);
        Destroy(transform.root.gameObject);
    }

    public void PlayerGymButtonClicked()
    {
        MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
        Instantiate(InstantiateMenuManager.instance.gymMenu);
        Destroy(transform.root.gameObject);
    }

    public void moreGamesButtonClicked()
    {
        Debug.Log("moreGamesButtonClicked");
        GameObject uiObject = GameObject.FindGameObjectWithTag("UI");
        if (uiObject != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            uiObject.GetComponent<AdController>().ChangeState();
        }
    }

    public void ResetEverything()
    {
        PlayerPrefs.DeleteAll();
        ControllerScript.LoadMainMenuScene();

    }

    public void RateUsButtonClicked()
    {
        // The store listing address is built from AdConstants.packageName.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
    }

    public void freeCoinsButtonClicked()
    {
        // Records that this rewarded ad was started from the header context.
        GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Header;

        GameObject uiObject = GameObject.FindGameObjectWithTag("UI");
        if (uiObject != null)
        {

            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }

    }

    public void MoreGamesButtonClicked()
    {
        GameObject uiObject = GameObject.FindGameObjectWithTag("UI");
        if (uiObject != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            uiObject.GetComponent<AdController>().ChangeState();
        }

    }


    public void FacebookButtonClicked()
    {
        OpenFacebookPage();
    }

    public void LeaderboardButtonClicked()
    {
    }

    public void playerProgressButtonClicked()
    {
        Instantiate(InstantiateMenuManager.instance.playerAchievement);
        Destroy(transform.root.gameObject);
    }


    /// <summary>
    /// Uses Android JNI: takes the current Unity activity, asks its PackageManager for installed
    /// packages, and returns true on the first exact name match. Only works in an Android player.
    /// </summary>
    public static bool checkPackageAppIsPresent(string package)
    {
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject installedPackages = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);
        int size = installedPackages.Call<int>("size");
        for (int i = 0; i < size; i++)
        {
            AndroidJavaObject jo = installedPackages.Call<AndroidJavaObject>("get", i);
            string packageName = jo.Get<string>("packageName");
            // CompareTo returning 0 means the two names are equal.
            if (packageName.CompareTo(package) == 0)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Opens the profile through the native app's deep link when its package is installed,
    /// otherwise opens the web page in the browser.
    /// </summary>
    public static void OpenFacebookPage()
    {
        if (checkPackageAppIsPresent("com.facebook.katana"))
        {
            Application.OpenURL("fb://profile/100000000000000");
        }
        else
        {
            Application.OpenURL("http://facebook.com/examplegamestudio");
        }
    }

    public void languageButtonClicked()
    {
        Instantiate(Resources.Load("Menus/LanguageSettings"));
        Destroy(transform.root.gameObject);
    }

    public void OpenPlayerAchievementMenu()
    {
        Instantiate(InstantiateMenuManager.instance.playerAchievement);
        MenuManager.state = MenuManager.MenuState.ACHIEVEMENT_MENU;
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// Same flow as KnockOutButtonClicked but with no region check, and the prefabs load from
    /// Resources paths.
    /// </summary>
    public void ChampionShipButtonClicked()
    {
        if (GameConstants.isWC_Unlocked() == 1)
        {
            GameModeManager.mode = GameModeManager.GameMode.WORLDCUP;
            MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
            Instantiate(Resources.Load("Menus/wcGroupStage"));
            Destroy(transform.root.gameObject);
        }
        else
        {
            MatchFeeDialogListener.AlertDialogConfirmButtonClicked += wcUnlockMethodCalled;
            MatchFeeDialogListener.descriptionText = "" + GameConstants.wcTournamentEntryFees;
            MatchFeeDialogListener.winningPrizeValue = "" + GameConstants.coinsToWinCup;
            MatchFeeDialogListener.rewardValue = "x    " + GameConstants.totalCoinEarnWCMatchWin;
            MatchFeeDialogListener.enableCloseButton = true;
            Instantiate(Resources.Load("SubMenus/EntryFeeDialog"));
        }
    }


    /// <summary>
    /// Mirrors KOUnlockMethodCalled using the world cup fee and menu; both branches unsubscribe so
    /// one confirm charges once.
    /// </summary>
    void wcUnlockMethodCalled()
    {
        if (GameConstants.getCoins() >= GameConstants.wcTournamentEntryFees)
        {
            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.wcTournamentEntryFees);
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();

            GameConstants.wcUnlock(1);
            GameModeManager.mode = GameModeManager.GameMode.WORLDCUP;
            MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
            Instantiate(Resources.Load("Menus/wcGroupStage"));
            Destroy(transform.root.gameObject);

            MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= wcUnlockMethodCalled;
        }
        else
        {
            // Example: 100 coins against a 400 fee sets neededCoins to 300 for the dialog to
            // display.
            GameConstants.neededCoins = GameConstants.wcTournamentEntryFees - GameConstants.getCoins();
            InsufficientAmountDialogListener.descriptionText = "Insufficient Coins";
            Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
            MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= wcUnlockMethodCalled;
        }
    }

    public void disableAdsButton()
    {
    }

    public void openThisGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.soccermanager");
    }
}
