using UnityEngine;
using Billing;

/// <summary>
/// The coins store. Its openers set state first: SELF_BUY lets the player pick a coin pack (a button named by its
/// coins), QUICK_BUY buys the coins that are missing (GameConstants.neededCoins) at once. Purchases go to the store's
/// billing, which answers with InappPurchaseSuccessfull.
/// </summary>
public class StoreMenuListener : MonoBehaviour
{
	public enum StoreMenuState
	{
		SELF_BUY,
		QUICK_BUY
	}

	public static StoreMenuState state;

	void Start ()
	{
		if (state == StoreMenuState.QUICK_BUY) {
			InAppBilling.Purchase ("coins_" + GameConstants.neededCoins, gameObject);
		}
	}

	public void buyCoinsButtonClicked (GameObject coinsPack)
	{
		InAppBilling.Purchase ("coins_" + coinsPack.name, gameObject);
	}

	public void InappPurchaseSuccessfull (string itemKey)
	{
		GameConstants.updateCoins (GameConstants.getCoins () + int.Parse (itemKey.Substring ("coins_".Length)));
		if (GameObject.FindGameObjectWithTag ("Header") != null) {
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
		}
		Destroy (transform.root.gameObject);
	}

	public void closeButtonClicked ()
	{
		Destroy (transform.root.gameObject);
	}
}
