/*
 * A setup screen for GameConstants.totRounds and totTime. Update copies both into labels every
 * frame, so button presses show at once. Play sets the ad state only when a "UI"-tagged object
 * exists, then loads gameplay.
 */
using UnityEngine;

public class PlayModeSetting : MonoBehaviour
{
    public UISlider Rounds;
    public UISlider TimePerRound;
    public UILabel roundLabel;
    public UILabel timeLabel;

    void Start()
    {

    }

    void Update()
    {
        roundLabel.text = GameConstants.totRounds.ToString();
        timeLabel.text = GameConstants.totTime.ToString();
    }

    public void backButtonClicked()
    {
        Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
        Destroy(transform.root.gameObject);
    }
    public void PlayButtonClicked()
    {
        GameObject Ui = GameObject.FindGameObjectWithTag("UI");

        if (Ui != null)
        {
            AdConstants.currentState = AdConstants.States.OnPlaying;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
        ControllerScript.LoadGamePlayScene();
        Destroy(transform.root.gameObject);
    }

    public void RoundIncButtonClicked()
    {
        // Keeps rounds between 1 and 3: increase allowed at 2 or less, decrease above 1.
        if (GameConstants.totRounds <= 2)
        {
            GameConstants.totRounds++;
        }
    }
    public void RoundDecButtonClicked()
    {
        if (GameConstants.totRounds > 1)
        {
            GameConstants.totRounds--;
        }

    }
    public void TimeIncButtonClicked()
    {
        // Steps by 20 with bounds checked before the step. Starting from 60, increases stop at
        // 180, and decreasing from 20 reaches 0, then stops.
        if (GameConstants.totTime < 179)
        {
            GameConstants.totTime += 20;
        }

    }
    public void TimeDecButtonClicked()
    {
        if (GameConstants.totTime >= 11)
        {
            GameConstants.totTime -= 20;
        }
    }
}
