/*
 * An offer dialog to remove ads. Awake scales it in, ignoring time scale, then after 0.6 s
 * switches the ad state and pauses time. Closing or a successful purchase opens the summary menu
 * and destroys the dialog; OnDestroy always resets time scale to 1.
 */
using UnityEngine;

public class RemoveBreakTimeVideoDialogListener : MonoBehaviour
{
    public GameObject alertBoxBody;
    // Use this for initialization
    void Awake()
    {
        iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true));
        // Invoke runs on scaled time, so this pause fires only if time is not already stopped.
        Invoke("pauseGame", 0.6f);
    }
    void Start()
    {
    }

    private void pauseGame()
    {
        GameObject Ui = GameObject.FindGameObjectWithTag("UI");
        
        if (Ui != null)
        {
            AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
        Time.timeScale = 0;
    }

    public void closeDialogButtonClicked()
    {
		Instantiate(InstantiateMenuManager.instance.summaryMenu);
		Destroy(base.gameObject.transform.parent.gameObject);
    }

    public void confirmPurchaseButtonClicked()
    {
        Billing.InAppBilling.Purchase(GameConstants.INAPPKEY_REMOVEADS, gameObject);
    }

    public void InappPurchaseSuccessfull(string itemKey)
    {
		// Ads are turned off only for the remove-ads key, but the summary menu opens for any key.
		if(itemKey.Equals(GameConstants.INAPPKEY_REMOVEADS))
		{
            GameConstants.turnOffAds();
		}

        Instantiate(InstantiateMenuManager.instance.summaryMenu);
		Destroy(transform.root.gameObject);
    }

    private void OnDestroy()
    {
        Time.timeScale = 1;
    }
}
