/*
 * Runs a bomb for the start-up promo, using the same expose timing as BombEffects. Any contact
 * with either team tag kills the player, with no check on game state or ball. It then spawns the
 * Explosion effect from Resources. One second later it lays the prints, shows
 * StartUpGameListener's title and sets alreadyLoaded, so later loads of the menu skip the promo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class startUpBombEffects : MonoBehaviour
{
    GameObject victimPlayer;
    float spanTime;

    private Ball ball;

    // Use this for initialization
    void Start()
    {
        spanTime = GameStatsScript.bombExposeTime;

        // As in BombEffects, the rotation delay equals the coroutine's first wait, bombExposeTime
        // - 0.8 s.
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
        if (col.gameObject.tag == "PlayerTeam1" ||
        (col.gameObject.tag == "OponentTeam"))
        {
            victimPlayer = col.collider.gameObject;
            victimPlayer.GetComponent<Collider>().enabled = false;
            victimPlayer.GetComponent<Player>().enabled = false;
            gameObject.GetComponent<Collider>().enabled = false;

            // The effect is loaded by the path "Effects/Explosion" under a Resources folder.
            GameObject explosion = Instantiate(Resources.Load("Effects/Explosion")) as GameObject;
            explosion.transform.position = new Vector3(gameObject.transform.position.x, 0.1f, gameObject.transform.position.z);

            victimPlayer.gameObject.GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;
            victimPlayer.AddComponent<DeathPlayerScript>();

            SoundEffectManager.instance.playDeathSound();

            Invoke("setEffectedArea", 1f);
        }
    }

    void setEffectedArea()
    {
        GameObject Prints = Instantiate(InstantiateMenuManager.instance.BombPrintsSprite);
        Prints.transform.position = new Vector3(gameObject.transform.position.x, 0.1f, gameObject.transform.position.z);

        enableTitle();
    }

    void enableTitle()
    {
        // This expects exactly one object tagged "GameListener" that carries a
        // StartUpGameListener.
        GameObject.FindGameObjectWithTag("GameListener").GetComponent<StartUpGameListener>().soccerTitle.SetActive(true);
        StartUpGameListener.alreadyLoaded = true;
    }
}
