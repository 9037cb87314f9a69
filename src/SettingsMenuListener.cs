/*
 * Runs a settings screen that handles language cycling, the match time factor, a sound toggle,
 * navigation to other menus, tutorial and more-games actions, and a two-press progress reset.
 * Awake animates the panel in and fills the flag and time label, and Start reads the saved
 * language index and the sound state. Language changes live only in memory and in
 * Localization.language until closeButtonClicked saves the index. The same script also runs on
 * named button objects, where Start and OnClick pick their behaviour from the object's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsMenuListener : MonoBehaviour
{
    public Text resetWarningLabel;
    public Text timeLabel;
    public Text okButton;
    public Image soundButton;
    private GameObject musicTitle;
    public GameObject resetWarning;
    public Image flag;
    /// <summary>
    /// Position in GameConstants.lang, loaded in Start and saved only when the screen is closed.
    /// </summary>
    private int languageIndex;
    /// <summary>
    /// Counts clearAllProgress presses; the second press wipes saved data.
    /// </summary>
    private int resetCount;

    public void langUp()
    {
        // Wraps forward: with three languages, index 2 returns to 0.
        if (languageIndex < GameConstants.lang.Length - 1)
        {
            languageIndex++;
            Localization.language = GameConstants.lang[languageIndex];
        }
        else
        {
            languageIndex = 0;
            Localization.language = GameConstants.lang[languageIndex];
        }
    }

    public void langDown()
    {
        if (languageIndex > 0)
        {
            languageIndex--;
            Localization.language = GameConstants.lang[languageIndex];
        }
        else
        {
            // Wraps backward from 0 to the last language.
            languageIndex = GameConstants.lang.Length - 1;
            Localization.language = GameConstants.lang[languageIndex];
        }
    }

    public void increaseTime()
    {
        int timeFactor = int.Parse(timeLabel.text);

        // The same 1..6 cycle as the versus screen, stored in the same ControllerScript setting.
        if (timeFactor < 6)
        {
            timeFactor++;
        }
        else
        {
            timeFactor = 1;
        }

        ControllerScript.setGamePlayTimeFactor(timeFactor);

        timeLabel.text = string.Empty + timeFactor;
    }

    public void decreaseTime()
    {
        int timeFactor = int.Parse(timeLabel.text);

        if (timeFactor > 1)
        {
            timeFactor--;
        }
        else
        {
            timeFactor = 6;
        }

        ControllerScript.setGamePlayTimeFactor(timeFactor);

        timeLabel.text = string.Empty + timeFactor;
    }

    void Awake()
    {
        // Scales up from zero over 0.6 seconds. With "ignoretimescale" set, the animation still
        // plays when Time.timeScale is 0.
        iTween.ScaleFrom(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));

        GameConstants.loadMySelectedTeam();

        flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.team1Name);

        resetWarning.SetActive(false);

        resetWarningLabel.text = "All your settings and progress will be lost ?";

        timeLabel.text = ControllerScript.getGamePlayTimeFactor().ToString();
    }

    void Start()
    {
        languageIndex = GameConstants.loadMyLanguage();

        if (ControllerScript.isSoundOn())
        {
            soundButton.sprite = Resources.Load<Sprite>("SoundButton/Btn_ON");
        }
        else
        {
            soundButton.sprite = Resources.Load<Sprite>("SoundButton/Btn_OFF");
        }

        musicTitle = GameObject.FindGameObjectWithTag("music");

        // A button object named "RemoveAds" removes itself when ads are not being displayed.
        if (gameObject.name.Equals("RemoveAds") && !GameConstants.shouldDisplayAds())
        {
            Destroy(gameObject);
        }
    }

    public void gameSoundOnOff()
    {
        if (ControllerScript.isSoundOn())
        {
            soundButton.sprite = Resources.Load<Sprite>("SoundButton/Btn_OFF");
            ControllerScript.toggleSoundOnOff(false);
        }
        else
        {
            soundButton.sprite = Resources.Load<Sprite>("SoundButton/Btn_ON");
            ControllerScript.toggleSoundOnOff(true);
        }
    }

    void Update()
    {
    }

    public void closeButtonClicked()
    {
        Instantiate(InstantiateMenuManager.instance.mainMenu);
        GameConstants.saveMyLanguage(languageIndex);
        Destroy(transform.root.gameObject);
    }

    public void teamSelectionButtonClicked()
    {
        Instantiate(InstantiateMenuManager.instance.teamSelection);
        Destroy(transform.root.gameObject);
    }

    void OnClick()
    {
        if (gameObject.name.Equals("FacebookButton"))
        {
            Application.OpenURL(GameConstants.shareFacebook);
        }
        else if (gameObject.name.Equals("RateUsButton"))
        {
            Application.OpenURL(GameConstants.ratepopubUrl);
        }
        else if (gameObject.name.Equals("MusicButton"))
        {
            // The current sprite name decides which way to toggle, which keeps the icon and the
            // sound setting paired.
            if (gameObject.GetComponent<UISprite>().spriteName == "Btn_ON")
            {
                gameObject.GetComponent<UISprite>().spriteName = "Btn_OFF";
                ControllerScript.toggleSoundOnOff(false);
            }
            else
            {
                gameObject.GetComponent<UISprite>().spriteName = "Btn_ON";
                ControllerScript.toggleSoundOnOff(true);
            }
        }
        else if (gameObject.name.Equals("FacebookShareButton"))
        {
            // For the share button, only the sprite flips; no setting changes.
            if (gameObject.GetComponent<UISprite>().spriteName == "Btn_ON")
            {
                gameObject.GetComponent<UISprite>().spriteName = "Btn_OFF";
            }
            else
            {
                gameObject.GetComponent<UISprite>().spriteName = "Btn_ON";
            }
        }
    }

    public void showTutorialButton()
    {
        // The subscription is removed either when the tutorial prompt is confirmed or in OnDestroy
        // if the screen closes first.
        AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
        AlertDialogManager.descriptionText = "need more training? tap ok to continue !!!";
        AlertDialogManager.enableCloseButton = true;
        AlertDialogManager.shouldShowCoinWidget = false;
        Instantiate(InstantiateMenuManager.instance.alertMenu);
    }

    public void moreGamesButtonClicked()
    {
        GameObject UI = GameObject.FindGameObjectWithTag("UI");

        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }

    private void AlertDialogConfirmButtonClicked()
    {
        ControllerScript.displayTutorial();
        AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
    }

    void OnDestroy()
    {
        AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
    }

    /// <summary>
    /// The first press shows the warning and sets the count to 1. The second press deletes every
    /// PlayerPrefs key, returns to the main menu and resets the counter.
    /// </summary>
    public void clearAllProgress()
    {
        resetCount++;
        resetWarningLabel.text = "All your settings and progress will be lost ?";
        resetWarning.SetActive(true);
        okButton.text = "reset now !!!";

        if (resetCount >= 2)
        {
            resetWarning.SetActive(false);
            PlayerPrefs.DeleteAll();
            MenuManager.state = MenuManager.MenuState.MAIN_MENU;
            ControllerScript.LoadMainMenuScene();
            resetCount = 0;
            GameConstants.CheckTeam = false;
            Debug.Log("..... setting menu reset all");
        }
    }
}
