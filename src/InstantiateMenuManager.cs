/*
 * A persistent singleton holding menu prefab references, which other code instantiates through
 * instance, as with alertMenu and summaryMenu.
 */
using UnityEngine;


public class InstantiateMenuManager : MonoBehaviour
{
    /// <summary>
    /// Returns null until the first instance has run Awake.
    /// </summary>
    public static InstantiateMenuManager instance
    {
        get
        {
            return mInstance;
        }
    }
    //prefabs or gameobject so they can instantiate
    public GameObject loadingMenu;
    public GameObject mainMenu;
    public GameObject suddenDeath;
    public GameObject worldMap;
    public GameObject teamSelection;
    public GameObject settingMenu;
    public GameObject rateMenu;
    public GameObject insufficientMenu;
    public GameObject gymMenu;
    public GameObject summaryMenu;
    public GameObject matchendQuick;
    public GameObject matchendLeague;
    public GameObject pauseMenu;
    public GameObject alertMenu;
    public GameObject versusMenu;
    public GameObject playerAchievement;
    public GameObject entryFee;
	public GameObject noAdsMenu;
	public GameObject bomb;
	public GameObject BombPrintsSprite;
    public GameObject StadiumSelectionMenu;
    public GameObject PlayerLineUp;

    private static InstantiateMenuManager mInstance = null;

    public void Awake()
    {
        // The first instance survives scene loads. A later copy, such as one from reloading the
        // scene that contains it, removes its whole GameObject, so prefabs assigned on that copy
        // are never used.
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {

    }
}
