/*
 * Handles the rate prompt. Rating opens a store listing for AdConstants.packageName and records
 * the rating through ControllerScript. Both buttons destroy the prompt's root object.
 */
using UnityEngine;

public class RateUsMenuListener : MonoBehaviour
{
	private void Start()
	{
	}

	public void RateNowButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
		ControllerScript.userHasRatedApp();
		Destroy(transform.root.gameObject);
	}

	public void LaterButtonClicked()
	{
		Destroy(transform.root.gameObject);
	}
}
