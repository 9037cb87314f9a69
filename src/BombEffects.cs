/*
 * Arms a bomb that kills the first field player it touches while CoreGame is in PLAYING, GOAL_KICK
 * or GOAL_KICK_KICKING. Start reads the shared expose time from GameStatsScript and aims both the
 * rotation tween and a coroutine at the same moment, bombExposeTime - 0.8 s. At that moment the
 * bomb's collider turns off, and 1.8 s later its renderer does too. A hit in that window knocks
 * the victim out, frees the ball if the victim held it, and updates the static death counters that
 * DeathPlayerRecordScript displays. It also raises CoreGame.playerDead, and one second later a
 * print sprite is placed under the bomb.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BombEffects : MonoBehaviour
{
    GameObject victimPlayer;
    float spanTime;

    private Ball ball;

    // Use this for initialization
    void Start()
    {
        spanTime = GameStatsScript.bombExposeTime;

        if (GameObject.FindGameObjectWithTag("Ball") != null)
        {
            ball = GameObject.FindGameObjectWithTag("Ball").GetComponent<Ball>();
        }

        // This delay matches the coroutine's first wait, so the rotation starts when the bomb
        // stops colliding. For example, an expose time of 5 gives 4.2 s; the renderer then turns
        // off at 6.0 s.
        gameObject.GetComponent<TweenRotation>().delay = GameStatsScript.bombExposeTime - 0.8f;
        StartCoroutine(topSettings());
    }

    IEnumerator topSettings()
    {
        yield return new WaitForSeconds(GameStatsScript.bombExposeTime - 0.8f);
        gameObject.GetComponent<Collider>().enabled = false;

        yield return new WaitForSeconds(1.8f);
        gameObject.GetComponent<MeshRenderer>().enabled = false;
    }

    void OnCollisionEnter(Collision col)
    {
        // Without a Ball object found in Start, every collision is ignored.
        if ((bool)ball)
        {
            if (Camera.main.GetComponent<CoreGame>().GetState() == CoreGame.InGameState.PLAYING ||
            Camera.main.GetComponent<CoreGame>().GetState() == CoreGame.InGameState.GOAL_KICK ||
            Camera.main.GetComponent<CoreGame>().GetState() == CoreGame.InGameState.GOAL_KICK_KICKING)
            {
                if (col.gameObject.tag == "PlayerTeam1" ||
                (col.gameObject.tag == "OponentTeam" && col.gameObject.GetComponent<Player>() != null))
                {
                    victimPlayer = col.collider.gameObject;
                    victimPlayer.GetComponent<Collider>().enabled = false;
                    if ((bool)ball)
                    {
                        // Clearing owner and inputPlayer keeps the ball from staying attached to a
                        // player whose Player component is about to be disabled.
                        if (victimPlayer == ball.owner)
                        {
                            ball.owner = null;
                            ball.inputPlayer = null;
                        }
                    }
                    victimPlayer.GetComponent<Player>().enabled = false;
                    // The bomb's own collider is turned off, so one bomb claims at most one
                    // victim.
                    gameObject.GetComponent<Collider>().enabled = false;

                    // The bitwise complement sets every constraint bit except FreezePositionY,
                    // which locks X/Z movement and all rotation. That leaves DeathPlayerScript's
                    // impulse able to move the body only vertically.
                    victimPlayer.gameObject.GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;
                    victimPlayer.AddComponent<DeathPlayerScript>();

                    SoundEffectManager.instance.playDeathSound();

                    if (col.gameObject.tag == "PlayerTeam1")
                    {
                        GameStatsScript.totalOwnPlayerDeaths += 1;
                        // These static fields are read every frame by DeathPlayerRecordScript
                        // while playerDead is true. The name and counter are chosen by the
                        // victim's team.
                        DeathPlayerRecordScript.deathCount = GameStatsScript.totalOwnPlayerDeaths;
                        DeathPlayerRecordScript.deathPlayerName = ControllerScript.team1Name;
                    }
                    else
                    {
                        GameStatsScript.totalOpponentDeaths += 1;
                        DeathPlayerRecordScript.deathPlayerName = ControllerScript.getTeamNameInt(ControllerScript.team2);
                        DeathPlayerRecordScript.deathCount = GameStatsScript.totalOpponentDeaths;
                    }

                    Camera.main.GetComponent<CoreGame>().playerDead = true;
                    Camera.main.GetComponent<CoreGame>().playerDeadTime = 0;

                    // The method is invoked by its string name, so renaming setEffectedArea stops
                    // the prints from appearing without any compile error.
                    Invoke("setEffectedArea", 1f);
                }
            }
        }
    }

    void setEffectedArea()
    {
        GameObject Prints = Instantiate(InstantiateMenuManager.instance.BombPrintsSprite);
        // The sprite is placed at the bomb's x/z with a fixed height of 0.1, just above ground
        // level.
        Prints.transform.position = new Vector3(gameObject.transform.position.x, 0.1f, gameObject.transform.position.z);
    }
}
