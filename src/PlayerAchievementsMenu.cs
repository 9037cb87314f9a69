/*
 * Shows lifetime stats saved through GameConstants. Start fills in the match, challenge, goal and
 * pass counts and computes the win percentage. Update then raises the progress slider toward that
 * percentage in small steps, updating both percentage labels and playing a tick sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAchievementsMenu :MonoBehaviour
	{

    public Text totalMatchesWonLabel;
    public Text totalMatchesPlayedLabel;
    public Text winRateLabel;
    public Text challengesLabel;
    public Text totalGoalsLabel;
    public Text totalPassLabel;
    public Text percentageSliderLabel;
    public Slider progressSlider;
    public AudioClip progressIncreaseSound;

    private float winPercentage;
    private bool isSoundEnabled;

    void Start()
    {
        isSoundEnabled = ControllerScript.isSoundOn();
        progressSlider.value = 0f;
        float totalWins = GameConstants.totalNumberOfMatchesWon();
        float totalMatches = GameConstants.totalNumberOfMatchesPlayed();

        // With no matches played, the rate stays 0 and is written here, because Update never moves
        // the slider in that case.
        if (totalMatches <= 0)
        {
            winPercentage = 0f;
            totalMatchesWonLabel.text = "0";
            totalMatchesPlayedLabel.text = "0";
            winRateLabel.text = winPercentage + "%";
        }
        else {
            // For example, 6 wins out of 8 matches gives 75, so Update needs 150 frames at 0.005
            // per frame.
            winPercentage = (totalWins / totalMatches) * 100;
            totalMatchesWonLabel.text = string.Empty + totalWins;
            totalMatchesPlayedLabel.text = string.Empty + totalMatches;
        }

        challengesLabel.text = GameConstants.getTotalWinsChallenges() +"/"+ GameConstants.getTotalPlayedChallenges();
        totalGoalsLabel.text = string.Empty + GameConstants.totalNumberOfGoals();
        totalPassLabel.text = string.Empty + GameConstants.totalNumberOfPasses();

    }

    void Update()
    {

        // While below the target, each frame adds 0.005 and shows the value cut down to a whole
        // percent. Once the target is reached the AudioSource is destroyed, and the null check
        // stops that from repeating on later frames.
        if (progressSlider.value < winPercentage / 100)
        {
            if(isSoundEnabled)
            GetComponent<AudioSource>().PlayOneShot(progressIncreaseSound);

            progressSlider.value += 0.005f;
            percentageSliderLabel.text = string.Empty+ (int)(progressSlider.value * 100) + "%";
            winRateLabel.text = string.Empty + (int)(progressSlider.value * 100) + "%";
        }
        else if(GetComponent<AudioSource>()!=null)
            Destroy(gameObject.GetComponent<AudioSource>());
    }

    public void backButtonClicked()
    {
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        Instantiate(InstantiateMenuManager.instance.mainMenu);
        Destroy(transform.root.gameObject);
    }

    public void progressBarHelpButton()
    {
        // The static text and the close flag are set before the alert menu is instantiated.
        AlertDialogManager.descriptionText = "Progress tracker lets you find out your over all progress. * 1 Star rewarded when your win percentage is 30%. ** 2 Stars are rewarded for 50%.  *** 3 Stars for 100%";
        AlertDialogManager.enableCloseButton = true;
        Instantiate(InstantiateMenuManager.instance.alertMenu);
    }

  
}
