/*
 * Runs a popup that tells the player they lack coins and offers ways to get or spend them. The
 * caller sets the static descriptionText and GameConstants.neededCoins before instantiating the
 * prefab, and Awake copies them into the labels and plays a scale-in animation. Each button then
 * does one of these: raises the static confirm event, opens the store in a chosen buying state,
 * requests a rewarded ad, or spends coins to unlock the next country. Every button handler
 * destroys the dialog's whole root object.
 */
using UnityEngine;
using UnityEngine.UI;

public class InsufficientAmountDialogListener : MonoBehaviour
{
    /// <summary>
    /// Static so a caller can set it before Instantiate; Awake reads it once, so changing it later
    /// does not update an open dialog.
    /// </summary>
    public static string descriptionText;
    public static bool enableCloseButton;
    public Text descriptionLabel, neededCoinsLabel;
    public GameObject closeButton, alertBoxBody;



    public delegate void OnClickEvent();
    /// <summary>
    /// Static, so subscribers outlive any single dialog instance until they remove themselves or
    /// the event is cleared.
    /// </summary>
    public static event OnClickEvent AlertDialogConfirmButtonClicked;

    // Use this for initialization
    void Awake()
    {
        descriptionLabel.text = descriptionText;
        neededCoinsLabel.text = "" + GameConstants.neededCoins;

        // Scales the body up from zero to its prefab scale over 0.6 seconds; ignoretimescale keeps
        // it animating while Time.timeScale is 0.
        iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
    }

    public void closeButtonClicked()
    {
        // Setting the event to null removes every subscriber, including ones added by other menus,
        // so none of them fire after a close.
        AlertDialogConfirmButtonClicked = null;
        Destroy(transform.root.gameObject);
    }

    public void okButtonClicked()
    {
        Debug.Log("ok button taped on alertbox");
        // Raising an event with no subscribers would throw, hence the null check.
        if (AlertDialogConfirmButtonClicked != null)
        {
            AlertDialogConfirmButtonClicked();
        }
        Destroy(transform.root.gameObject);
    }

    public void storeMenuButtonClicked()
    {
        // The store menu is created right after, so its state must be set first.
        StoreMenuListener.state = StoreMenuListener.StoreMenuState.SELF_BUY;
        Instantiate(Resources.Load("Menus/StoreMenu"));
        Destroy(transform.root.gameObject);
    }


    public void QuickBuyButtonClicked()
    {
        StoreMenuListener.state = StoreMenuListener.StoreMenuState.QUICK_BUY;
        Instantiate(Resources.Load("Menus/StoreMenu"));
        Destroy(transform.root.gameObject);
    }

    public void WatchVideoAdsClicked()
    {
        // Stores in shared GameConstants state that this rewarded ad came from the
        // insufficient-coins context.
        GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Insufficient;

        GameObject uiObject = GameObject.FindGameObjectWithTag("UI");
        // The ad is requested only when a UI-tagged object exists, but the menu state change and
        // the dialog teardown happen either way.
        if (uiObject != null)
        {

            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
        MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
        Destroy(transform.root.gameObject);
    }


    public void unlockButtonClicked()
    {
        // Example: with 500 coins, neededCoins 300 and lastCountryUnlocked 3, the balance becomes
        // 200 and the key selectedContinent + "_4" is unlocked.
        if (GameConstants.getCoins() >= GameConstants.neededCoins)
        {
            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.neededCoins);
            GameConstants.unlockItem(GameConstants.selectedContinent + "_" + (GameConstants.lastCountryUnlocked + 1));

            if(UiWorldMapMenuListener.share != null)
            {
                UiWorldMapMenuListener.share.SelectContinentAgain(GameConstants.selectedContinent);
            }
            if (GameObject.FindGameObjectWithTag("Header") != null)
            {
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            }
            Destroy(transform.root.gameObject);
        }
        else
        {
            // On a shortfall this dialog is replaced by a generic alert rather than kept open.
            Destroy(transform.root.gameObject);
            AlertDialogManager.descriptionText = "not enough coins";
            AlertDialogManager.enableCloseButton = true;
            Instantiate(InstantiateMenuManager.instance.alertMenu);
        }
    }


}
