/*
 * Drives the versus screen: it picks the opponent for the next match, shows both teams' names,
 * flags and skill bars, and hands off either to gameplay or back to the menu that the current game
 * mode came from. On Awake, Awaker sets the opponent index playerNum from the game mode. It is
 * drawn at random, derived from a level number, or copied from ControllerScript.team2, and
 * InstantiateEnemy then redraws the labels and sliders and writes ControllerScript.team2Name from
 * it. The arrow buttons step playerNum through 1..8 or through a region's team list, and each step
 * reruns InstantiateEnemy so the screen and the shared static state stay in step. The static
 * versusMenu lets the substitution menu hide this screen and later show it again through
 * enableMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectEnemyPlayerScript : MonoBehaviour
{
    public Text team1Name, team2Name, levelInstructions, currentRegion;
    public Image team1Flag, team2Flag;
    /// <summary>
    /// Index passed to ControllerScript.getTeamNameInt for the opponent. The arrow buttons wrap it
    /// within 1..8, while region and team-list steps set it to a zero-based position in a region
    /// list. If no mode branch in Awaker matches, it keeps this initial 8.
    /// </summary>
    private int playerNum = 8;   // Start of list 
    /// <summary>
    /// Region selector cycled 1..6 by changeRegion, with each value mapped to one
    /// GameConstants.selectedContinent string.
    /// </summary>
    private int region = 1;
    /// <summary>
    /// Root object of the latest versus screen, kept static so enableMenu can reactivate it after
    /// openPlayerSubstitutionMenu hides it.
    /// </summary>
    public static GameObject versusMenu;
    /// <summary>
    /// Length of the selected continent's team array, refilled by checkRegionLimit before every
    /// region-based team step. It stays at its previous value, initially 0, if the continent string
    /// matches none of the six names.
    /// </summary>
    private int regionTeamLimit;
    public GameObject nextButton;

    public Slider ownTeamSkills, opponentTeamSkills;
    public Text ownSkillsLabel, opponentSkillsLabel, playerPriceLabel, timeLabel;
    /// <summary>
    /// Coin cost of unlocking the current opponent, set by updateEnemyPrice and compared against
    /// the coin balance in buyButtonClicked.
    /// </summary>
    private int playerPrice;

    /// <summary>
    /// Zero-based position inside the current region's team list, used only by ChangeTeamUp,
    /// ChangeTeamDown and changeRegion, and copied into playerNum each time.
    /// </summary>
    private int opponentTeamNumber;

    void Awake()
    {
        Awaker();
    }

    private void OnEnable()
    {
    }

    private void Awaker()
    {
        // The root is stored rather than this object so that enableMenu reactivates the whole
        // screen.
        versusMenu = transform.root.gameObject;

        GameConstants.loadMySelectedTeam();

        // Cleared first so that only the WORLDMAP branch leaves level instructions on screen.
        levelInstructions.text = string.Empty;

        MenuManager.state = MenuManager.MenuState.VERSUS_MENU;

        if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
        {
            currentRegion.text = string.Empty + GameConstants.selectedContinent;

            // Random.Range with int arguments excludes the upper bound, so a quick match draws an
            // opponent index from 1 to 4.
            playerNum = Random.Range(1, 5);
            team2Flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.getTeamNameInt(playerNum));
            team2Name.text = ControllerScript.getTeamNameInt(playerNum);
            InstantiateEnemy();
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.WORLDMAP)
        {
            // Here team2 is a one-based level number while levelsArray is zero-based. For example,
            // team2 = 3 reads levelsArray[2] and sets playerNum to 2.
            levelInstructions.text = string.Empty + CoreLevels.levelsArray[ControllerScript.team2 - 1].statement;

            playerNum = ControllerScript.team2 - 1;

            Debug.Log(playerNum);

            team2Name.text = ControllerScript.getTeamNameInt(playerNum);

            ControllerScript.team2Name = ControllerScript.getTeamNameInt(playerNum);

            team2Flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.getTeamNameInt(playerNum));

            InstantiateEnemy();
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.SUDDEN_DEATH)
        {
            // SUDDEN_DEATH, WORLDCUP, QUARTERFINAL and LEAGUE use ControllerScript.team2 directly
            // as the team index, with no offset.
            team2Name.text = ControllerScript.getTeamNameInt(ControllerScript.team2);

            playerNum = ControllerScript.team2;

            team2Name.text = ControllerScript.getTeamNameInt(playerNum);

            team2Flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.getTeamNameInt(playerNum));

            InstantiateEnemy();
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL)
        {
            // No flag sprite is loaded for these two modes, either here or in InstantiateEnemy.
            team2Name.text = ControllerScript.getTeamNameInt(ControllerScript.team2);

            playerNum = ControllerScript.team2;

            team2Name.text = ControllerScript.getTeamNameInt(playerNum);

            InstantiateEnemy();
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.LEAGUE)
        {
            Debug.Log(" controller scipt team 2 is.  " + ControllerScript.team2);
            team2Name.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
            playerNum = ControllerScript.team2;

            team2Name.text = ControllerScript.getTeamNameInt(playerNum);

            InstantiateEnemy();
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.MAP)
        {
            // The level number modulo 12 picks the opponent: level 14 gives index 2 and level 12
            // gives index 0. For a non-negative level number, the second % 12 on the label leaves
            // the index unchanged.
            playerNum = GameConstants.MapLevelNo % 12;

            team2Flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.getTeamNameInt(playerNum));
            team2Name.text = ControllerScript.getTeamNameInt(playerNum % 12);

            InstantiateEnemy();
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.DAILY_CHALLENGE)
        {
            // Uses the same 1..4 random draw as a quick match.
            playerNum = Random.Range(1, 5);
            team2Flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.getTeamNameInt(playerNum));
            team2Name.text = ControllerScript.getTeamNameInt(playerNum);
            InstantiateEnemy();
        }

        // Reloaded after the mode branch, just before team1Name is read for the player's own label
        // and flag.
        GameConstants.loadMySelectedTeam();

        team1Name.text = ControllerScript.team1Name;

        team1Flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.team1Name);

        // The label holds the stored time factor as a plain integer, which increaseTime and
        // decreaseTime later parse back with int.Parse.
        timeLabel.text = ControllerScript.getGamePlayTimeFactor().ToString();

        // This final write covers every mode, including one that matched no branch, where the name
        // comes from the default index 8.
        ControllerScript.team2Name = ControllerScript.getTeamNameInt(playerNum);
    }

    /// <summary>
    /// Redraws the opponent side and both skill bars from playerNum, so it must run after every
    /// change to playerNum. For QUICK_MATCH and DAILY_CHALLENGE it also copies playerNum into
    /// ControllerScript.team2 so the pick carries into the match.
    /// </summary>
    private void InstantiateEnemy()
    {
        if (GameModeManager.mode == GameModeManager.GameMode.LEAGUE)
        {
            team2Name.text = ControllerScript.getTeamNameInt(playerNum);
            team2Flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.getTeamNameInt(playerNum));
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH || GameModeManager.mode == GameModeManager.GameMode.DAILY_CHALLENGE)
        {
            ControllerScript.team2 = playerNum;
            team2Name.text = ControllerScript.getTeamNameInt(playerNum);
        }

        // Called before the GameConstants performance and enemy values below are read into the
        // sliders.
        GameConstants.getPerformance();

        ownTeamSkills.value = GameConstants.PLAYER_PERFORMANCE_VALUE;

        // A slider value of 0.75 is shown as "75%"; the "f0" format rounds to a whole percent.
        ownSkillsLabel.text = (ownTeamSkills.value * 100f).ToString("f0") + "%";

        if (ownTeamSkills.value <= 0.6f && !ControllerScript.isClickedFirstTime())
        {
            nextButton.SetActive(true);
        }
        else
        {
            nextButton.SetActive(true);
        }

        ControllerScript.getTeamNameInt(playerNum);

        // Averages the three enemy stats and scales the result to 0..1. For example, defence 60,
        // speed 80 and attack 70 sum to 210, divided by 100 gives 2.1, and divided by 3 gives 0.7,
        // which the label shows as 70%.
        opponentTeamSkills.value = (GameConstants.ENEMY_DEFENCE_VALUE + GameConstants.ENEMY_SPEED_VALUE + GameConstants.ENEMY_ATTACK_VALUE) / 100f / 3f;

        opponentSkillsLabel.text = (opponentTeamSkills.value * 100f).ToString("f0") + "%";

        ControllerScript.team2Name = ControllerScript.getTeamNameInt(playerNum);

        // The flag refresh is skipped when no FlagScript.share instance exists.
        if (FlagScript.share != null)
        {
            FlagScript.share.updateFlags();
        }
    }

    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Steps playerNum down by one and wraps from 1 to 8, then redraws the opponent, its price and
    /// its localized name. The price depends only on playerNum, so the swapped call order in the
    /// wrap branch gives the same result.
    /// </summary>
    public void buttonUpClicked()
    {
        if (playerNum > 1)
        {
            playerNum--;

            InstantiateEnemy();

            updateEnemyPrice();

            updateLanguage();
        }
        else
        {
            playerNum = 8;

            updateEnemyPrice();

            InstantiateEnemy();

            updateLanguage();
        }
    }
    /// <summary>
    /// Steps playerNum up by one and wraps from 8 back to 1. Because updateEnemyPrice indexes
    /// unlockEnemyPrice by playerNum, that table needs entries up to index 8.
    /// </summary>
    public void buttonDownClicked()
    {
        if (playerNum < 8)
        {
            playerNum++;

            InstantiateEnemy();

            updateEnemyPrice();

            updateLanguage();
        }
        else
        {
            playerNum = 1;

            updateEnemyPrice();

            InstantiateEnemy();

            updateLanguage();
        }
    }
    /// <summary>
    /// Commits playerNum as ControllerScript.team2 and redraws the name and flag, leaving the skill
    /// bars and price unchanged.
    /// </summary>
    public void updateTeam()
    {
        ControllerScript.team2 = playerNum;

        team2Name.text = ControllerScript.getTeamNameInt(playerNum);

        team2Flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.getTeamNameInt(playerNum));
    }
    public void startMatchButtonClicked()
    {
        //hidden banner ad

        if (AdConstants.shouldBannerShowInMatch == 1)
        {
            if (GameObject.FindGameObjectWithTag("UI"))
            {
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
            }

            Debug.Log("....... hide banner ad ");
        }

        // Written before the scene load so that gameplay uses the opponent chosen on this screen.
        ControllerScript.team2 = playerNum;

        GameObject UI = GameObject.FindGameObjectWithTag("UI");

        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnPlaying;
            // Moves the ad controller into its in-match state, but only when an object tagged "UI"
            // exists.
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }

        ControllerScript.LoadGamePlayScene();
        Destroy(transform.root.gameObject);
    }
    /// <summary>
    /// Loads the main menu scene and then opens the menu matching the current mode, setting
    /// MenuManager.state before instantiating it. WORLDCUP and LEAGUE load their menu prefabs from
    /// Resources by path; the other modes use InstantiateMenuManager references. A mode with no
    /// branch, such as QUARTERFINAL, gets only the scene load.
    /// </summary>
    public void backButtonClicked()
    {
        if (AdConstants.shouldBannerShowInMatch == 1)
        {
            if (GameObject.FindGameObjectWithTag("UI"))
            {
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
            }

            Debug.Log("....... hide banner ad ");
        }

        ControllerScript.LoadMainMenuScene();

        if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH || GameModeManager.mode == GameModeManager.GameMode.DAILY_CHALLENGE)
        {
            MenuManager.state = MenuManager.MenuState.MAIN_MENU;
            Instantiate(InstantiateMenuManager.instance.mainMenu);
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.SUDDEN_DEATH)
        {
            MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
            Instantiate(InstantiateMenuManager.instance.suddenDeath);
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.WORLDMAP)
        {
            MenuManager.state = MenuManager.MenuState.WORLD_MAP;
            Instantiate(InstantiateMenuManager.instance.worldMap);
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.LEAGUE)
        {
            MenuManager.state = MenuManager.MenuState.LEAGUAE_MENU;
            Instantiate(Resources.Load("Menus/LeaguaeLevelsMenu"));
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP)
        {
            MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
            Instantiate(Resources.Load("Menus/wcGroupStage"));
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.MAP)
        {
            MenuManager.state = MenuManager.MenuState.WORLD_MAP;
            Instantiate(InstantiateMenuManager.instance.worldMap);
        }
        Destroy(transform.root.gameObject);
    }
    public void buyButtonClicked()
    {
        //hidden banner ad

        if (AdConstants.shouldBannerShowInMatch == 1)
        {
            if (GameObject.FindGameObjectWithTag("UI"))
            {
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
            }

            Debug.Log("....... hide banner ad ");
        }

        // An equal balance is enough: with 100 coins and a price of 100, the purchase leaves 0
        // coins.
        if (GameConstants.getCoins() >= playerPrice)
        {
            GameConstants.updateCoins(GameConstants.getCoins() - playerPrice);

            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();

            // The unlock key is built from the index, for example "Opponent_3".
            GameConstants.unlockItem("Opponent_" + playerNum);
        }
        else
        {
            // Stores the shortfall for the dialog; a price of 250 against 100 coins gives 150.
            GameConstants.neededCoins = playerPrice - GameConstants.getCoins();

            // This subscription to the static event is removed by the handler itself once the
            // dialog is confirmed.
            InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new InsufficientAmountDialogListener.OnClickEvent(AlertDialogConfirmButtonClicked);

            InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";

            AlertDialogManager.enableCloseButton = true;

            Instantiate(InstantiateMenuManager.instance.insufficientMenu);
        }
    }
    private void AlertDialogConfirmButtonClicked()
    {
        // Removing a new delegate instance works because C# delegate equality compares the target
        // and the method, so this matches the instance added in buyButtonClicked.
        InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent(AlertDialogConfirmButtonClicked);
    }
    private void updateEnemyPrice()
    {
        playerPrice = itemsPriceMenu.unlockEnemyPrice[playerNum];

        playerPriceLabel.text = string.Empty + playerPrice;
    }
    private void updateLanguage()
    {
        // Uses the displayed team name as the localization key, then reselects the current
        // language so the label is translated again.
        team2Name.GetComponent<UILocalize>().key = team2Name.text;
        Localization.LoadAndSelect(Localization.language);
    }

    public void increaseTime()
    {
        // Reads the current value back from the label rather than from a field, so the label must
        // always hold an integer.
        int timec = int.Parse(timeLabel.text);

        // Cycles within 1..6: 5 becomes 6, and 6 wraps to 1. The new value is stored through
        // ControllerScript and shown on the label.
        if (timec < 6)  // Limit - 60 mins
        {
            timec++;
        }
        else
        {
            timec = 1;
        }

        ControllerScript.setGamePlayTimeFactor(timec);

        timeLabel.text = string.Empty + timec;
    }
    public void decreaseTime()
    {
        int timec = int.Parse(timeLabel.text);

        // Cycles downward: 2 becomes 1, and 1 wraps to 6.
        if (timec > 1)
        {
            timec--;
        }
        else
        {
            timec = 6;
        }

        ControllerScript.setGamePlayTimeFactor(timec);

        timeLabel.text = string.Empty + timec;
    }
    #region function for Change Team. 
    /// <summary>
    /// Maps the selectedContinent string to the length of one ControllerScript team array. The
    /// strings must match exactly those written by changeRegion.
    /// </summary>
    private void checkRegionLimit()
    {
        if (GameConstants.selectedContinent.Equals("La Liga"))
        {
            regionTeamLimit = ControllerScript.AmericanTeams.Length;
        }
        else if (GameConstants.selectedContinent.Equals("EnglishPremier"))
        {
            regionTeamLimit = ControllerScript.AfricanTeams.Length;
        }
        else if (GameConstants.selectedContinent.Equals("League One"))
        {
            regionTeamLimit = ControllerScript.AsianTeams.Length;
        }
        else if (GameConstants.selectedContinent.Equals("Bundesliga"))
        {
            regionTeamLimit = ControllerScript.OceanicTeams.Length;
        }
        else if (GameConstants.selectedContinent.Equals("Europe"))
        {
            regionTeamLimit = ControllerScript.EuropianTeams.Length;
        }
        else if (GameConstants.selectedContinent.Equals("League"))
        {
            regionTeamLimit = ControllerScript.LeagueTeams.Length;
        }
    }
    public void ChangeTeamUp()
    {
        checkRegionLimit();

        // With a limit of 5, positions run 0..4 and position 4 wraps to 0.
        if (opponentTeamNumber < regionTeamLimit - 1)
        {
            opponentTeamNumber++;
        }
        else
        {
            opponentTeamNumber = 0;
        }

        playerNum = opponentTeamNumber;

        InstantiateEnemy();
    }
    public void ChangeTeamDown()
    {
        checkRegionLimit();

        if (opponentTeamNumber > 0)
        {
            opponentTeamNumber--;
        }
        else
        {
            // Position 0 wraps to the last entry, so a limit of 5 gives 4.
            opponentTeamNumber = regionTeamLimit - 1;
        }

        playerNum = opponentTeamNumber;

        InstantiateEnemy();
    }

    #endregion

    #region function to change region    
    /// <summary>
    /// Cycles region within 1..6, so the first click from the initial 1 selects "EnglishPremier".
    /// It then restarts the team position and redraws the opponent.
    /// </summary>
    public void changeRegion()
    {
        // handling the region chages
        if (region < 6)
        {
            region++;
        }
        else
        {
            region = 1;
        }

        switch (region)
        {
            case 1:
                GameConstants.selectedContinent = "La Liga";
                break;
            case 2:
                GameConstants.selectedContinent = "EnglishPremier";
                break;
            case 3:
                GameConstants.selectedContinent = "League One";
                break;
            case 4:
                GameConstants.selectedContinent = "Bundesliga";
                break;
            case 5:
                GameConstants.selectedContinent = "Europe";
                break;
            case 6:
                GameConstants.selectedContinent = "League";
                break;
        }
        // Restarts at position 1 rather than 0, so the next ChangeTeamUp moves to position 2.
        opponentTeamNumber = 1;
        playerNum = opponentTeamNumber;

        currentRegion.text = string.Empty + GameConstants.selectedContinent;
        InstantiateEnemy();
    }
    #endregion

    /// <summary>
    /// Sets the sub-state to VERSUS before opening the gym menu. It hides the versus screen instead
    /// of destroying it, so enableMenu can show it again with its state intact.
    /// </summary>
    public void openPlayerSubstitutionMenu()
    {
        ControllerScript.clickedFirstTime();
        GameConstants.managerAdvice = "Make a line-up of best capable player for playing XI";
        MenuManager.subState = MenuManager.SubMenuState.VERSUS;
        Instantiate(InstantiateMenuManager.instance.gymMenu);
        versusMenu.SetActive(false);
    }
    public static void enableMenu()
    {
        // Unity's bool conversion is false for a destroyed object. In that case there is no screen
        // to show, and the fallback sets state WORLD_MAP and loads the main menu scene.
        if (versusMenu)
        {
            versusMenu.SetActive(true);
        }
        else
        {
            MenuManager.state = MenuManager.MenuState.WORLD_MAP;
            ControllerScript.LoadMainMenuScene();
        }
    }
}
