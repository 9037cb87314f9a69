/*
 * Shows a match summary with both teams' names, flags and goal totals, with the content revealed
 * two seconds after a bounce animation. Continue either resumes play at half time or opens the
 * match-end menu for the current mode, and showing the content may also trigger a rate-us prompt.
 */
using UnityEngine;

public class SummaryMenuManager : MonoBehaviour
{
    public UILabel title;
    public UILabel name_team1, name_team2;
    public UILabel goals_team1, goals_team2;
    public UISprite flag_team1, flag_team2;
    public GameObject content;
    public GameObject background;
    /// <summary>
    /// Selects between resuming and opening the match-end menu in continueButtonClicked, and
    /// suppresses the rate prompt.
    /// </summary>
    private bool isHalfTime;

    void Awakes()
    {
        content.SetActive(false);
        title.text = "SUMMARY";
    }

    void Start()
    {
        updateData();

        iTween.ScaleFrom(background, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 1, "EaseType", "easeOutBounce"));

        // Calls showContent by name after 2 seconds; the content stays hidden until then.
        Invoke("showContent", 2);
        content.SetActive(false);
        title.text = "SUMMARY";
    }

    private void updateData()
    {
        name_team1.text = ControllerScript.team1Name;

        name_team2.text = ControllerScript.getTeamNameInt(ControllerScript.team2);

        flag_team1.spriteName = ControllerScript.team1Name;

        flag_team2.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);

        goals_team1.text = string.Empty + GameStatsScript.ownTeamGoals;

        goals_team2.text = string.Empty + GameStatsScript.otherTeamGoals;
    }

    private void showContent()
    {
        content.SetActive(true);
        displayRateUsDialog();
    }

    public void continueButtonClicked()
    {
        if (isHalfTime)
        {
            // Restores normal time scale so the paused match continues.
            Time.timeScale = 1.0f;
            Destroy(gameObject.transform.root.gameObject);
        }
        else
        {
            if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
            {
                Instantiate(InstantiateMenuManager.instance.matchendQuick);
            }
            else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT)
            {
                Instantiate(Resources.Load("SubMenus/MatchEndMenu_Tournament"));
            }
            Destroy(gameObject.transform.root.gameObject);
        }
    }

    private void displayRateUsDialog()
    {
        // Prompts only on a non-zero even match count when the user has not rated: 4 matches
        // prompt, 3 do not, and 0 is excluded.
        if (ControllerScript.totalNumberOfMatchesPlayed() != 0 && !isHalfTime && ControllerScript.totalNumberOfMatchesPlayed() % 2 == 0)
        {
            if (!ControllerScript.hasUserRatedApp())
            {
                Instantiate(InstantiateMenuManager.instance.rateMenu);
            }
        }
    }
}
