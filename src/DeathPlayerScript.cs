/*
 * Plays out a player's death once the component is added at runtime by a bomb. Start sets the
 * animator to warmUp, shortens the capsule and launches the body upward. The coroutine then
 * re-enables the collider the bomb turned off at 0.5 s and starts the Death animation at 1.3 s. At
 * 2.8 s it deactivates the player unless the active scene is MainMenuScene.
 */
using UnityEngine;
using System.Collections;

public class DeathPlayerScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<Animator>().SetBool("moving", false);
        gameObject.GetComponent<Animator>().SetBool("action", false);
        gameObject.GetComponent<Animator>().SetBool("celebration", false);
        gameObject.GetComponent<Animator>().SetBool("warmUp", true);

		gameObject.GetComponent<CapsuleCollider>().height = 1.9f;

        // Combined with the constraints BombEffects sets, only the vertical part of this impulse
        // (transform.up * 600 plus 20) moves the body.
        gameObject.GetComponent<Rigidbody>().AddForce(transform.up * 600 + new Vector3(0, 20f, 0), ForceMode.Impulse);

        StartCoroutine(playerDeath());
    }

    IEnumerator playerDeath()
    {
        yield return new WaitForSeconds(.5f);
		GetComponent<Collider>().enabled = true;

        yield return new WaitForSeconds(.8f);
        gameObject.GetComponent<Animator>().SetBool("Death", true);

        yield return new WaitForSeconds(1.5f);

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "MainMenuScene")
        {
            gameObject.SetActive(false);
        }
    }
}
