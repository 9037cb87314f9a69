using UnityEngine;
using UnityEngine.UI;

// The match clock and the score on the HUD. The clock runs while the ball is in play, and not in training: 90 minutes of
// match last as many real minutes as the match length setting, and it moves CoreGame.gameTime and the level's match time.
// A world map level starts at its own time and score.
public class ScorerTimeHUD : MonoBehaviour
{
    public Text timeLabel;
    public Text scoreLabel;
    public int minutes;
    public int seconds;

    private float timeMatch;
    private CoreGame coreGame;

    void Start()
    {
        coreGame = Camera.main.GetComponent<CoreGame>();
        if (GameModeManager.mode == GameModeManager.GameMode.WORLDMAP)
        {
            LevelManager.Level level = CoreLevels.levelsArray[ControllerScript.team2];
            timeMatch = level.timePassed;
            GameStatsScript.ownTempTeamGoals = coreGame.score_local = level.ownGoals;
            GameStatsScript.otherTempTeamGoals = coreGame.score_visiting = level.opponentGoals;
        }
    }

    void Update()
    {
        if (coreGame.GetState() == CoreGame.InGameState.PLAYING && GameModeManager.mode != GameModeManager.GameMode.TRAINING)
            timeMatch += Time.deltaTime * 90f / ControllerScript.getGamePlayTimeFactor();
        minutes = (int)(timeMatch / 60f);
        seconds = (int)(timeMatch % 60f);
        CoreGame.gameTime = minutes;
        if (CoreLevels.instance)
            CoreLevels.instance.timeMatch = timeMatch;
        timeLabel.text = minutes.ToString("00") + ":" + seconds.ToString("00");
        scoreLabel.text = coreGame.score_local + " - " + coreGame.score_visiting;
    }
}
