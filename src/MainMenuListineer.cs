/*
 * A lighter main menu whose buttons either switch the MenuListineer singleton to another state,
 * open an external page, or only log. Play changes that state and then loads the next scene by
 * build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuListineer : MonoBehaviour {

    
	
	// Use this for initialization
	void Start ()
    {
		
	}

    public void playButtonClicked()
    {
        Debug.Log("PlayButtonClicked");
        // The state is changed before the scene load so the singleton is already in OnLoad when
        // the next scene starts.
        MenuListineer.instance.changeState(MenuListineer.States.OnLoad);
        // Loads the scene that follows the active one in the build order, so the order of scenes
        // in build settings decides where play goes.
        int index = SceneManager.GetActiveScene().buildIndex + 1;
        SceneManager.LoadScene(index);
    }

    public void settingButtonClicked()
    {
        Debug.Log("SettingButtonClicked");
        MenuListineer.instance.changeState(MenuListineer.States.OnSetting);

    }

    public void shareButtonClicked()
    {
        Debug.Log("ShareButtonClicked");
        Application.OpenURL("https://www.facebook.com/examplegamestudio");
    }

    public void youtubeChannelButtonClicked()
    {
        Debug.Log("YouTubeButtonClicked");
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    /// <summary>
    /// Only logs; no reward or ad is triggered here.
    /// </summary>
    public void freeCoinsButtonClicked()
    {
        Debug.Log("freeCoinButtonClicked");
    }
    public void moreGamesButtonClicked()
    {
        Debug.Log("moreGamesButtonClicked");
    }

    public void rateUsButtonClicked()
    {
        Debug.Log("rateUsButtonClicked");
    }

    public void shopButtonClicked()
    {
        Debug.Log("ShopButtonClicked");
        MenuListineer.instance.changeState(MenuListineer.States.OnShop);
    }



    // Update is called once per frame
    void Update () {
	
	}
}
