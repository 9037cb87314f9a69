/*
 * Handles the fail screen's buttons. Restart sets GamePlayListineer to OnLoad and reloads the
 * active scene by build index. Home sets OnHub and loads the scene named "MainMenu". The
 * free-coins and more-games handlers only log.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FailListineer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    public void restartButtonClicked()
    {
        Debug.Log("restartButtonClicked");
        // The state is changed before LoadScene so it is already set when the next scene starts.
        GamePlayListineer.instance.changeState(GamePlayListineer.States.OnLoad);
        int buildIndex = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(buildIndex);
    }

    public void homeButtonClicked()
    {
        Debug.Log("homeRateButtonClicked");
        GamePlayListineer.instance.changeState(GamePlayListineer.States.OnHub);
        SceneManager.LoadScene("MainMenu");
    }

    public void freeCoinsButtonClicked()
    {
        Debug.Log("freeCoinButtonClicked");
    }

    public void moreGamesButtonClicked()
    {
        Debug.Log("moreGamesButtonClicked");
    }

    // Update is called once per frame
    void Update () {
    
    }
}
