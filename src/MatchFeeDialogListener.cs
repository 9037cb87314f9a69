/*
 * Shows a dialog whose texts and close-button visibility come from static fields that the caller
 * sets before instantiating it. Awake copies those fields into the labels and bounces the body in
 * from zero scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchFeeDialogListener : MonoBehaviour
	{
		public Text descriptionLabel, winningPrize, rewardLabel;
		public GameObject closeButton, alertBoxBody;

		public static event OnClickEvent AlertDialogConfirmButtonClicked;


		public static string descriptionText;
		public static string winningPrizeValue;
		public static string rewardValue;
		public static bool enableCloseButton;



		public delegate void OnClickEvent ();

		// Use this for initialization
		void Awake ()
		{
			// Check weather to display cross button or not
			if (!enableCloseButton) {
				Destroy (closeButton);
			}

			descriptionLabel.text = descriptionText;
			winningPrize.text = winningPrizeValue;
			rewardLabel.text = rewardValue;


			// ignoretimescale lets the bounce play even while Time.timeScale is 0.
			iTween.ScaleFrom (alertBoxBody, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
		}

		public void closeButtonClicked ()
		{
			// Clears the static event, dropping every subscriber, so a later dialog starts with
			// none.
			AlertDialogConfirmButtonClicked = null;
			Destroy (transform.root.gameObject);
		}

		public void okButtonClicked ()
		{

			Debug.Log ("ok button taped on alertbox");
			// Subscribers run before the dialog is destroyed, and the null check covers the case
			// of no subscribers.
			if (AlertDialogConfirmButtonClicked != null)
				AlertDialogConfirmButtonClicked ();
			Destroy (transform.root.gameObject);
		}
	}
