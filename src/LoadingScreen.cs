using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
	/// <summary>
	/// Set by the privacy dialog's buttons, which load the next scene themselves.
	/// </summary>
	public static bool privacyok = false;

	private bool loading = false;

	// Update is called once per frame
	void Update ()
	{
		// A returning player is not asked again: once the ad settings are read, go on to the next scene.
		if (!loading && !privacyok && !AdConstants.shoudDisplayPolicies () && AdConstants.packageName != string.Empty) {
			loading = true;
			Application.LoadLevel (Application.loadedLevel + 1);
		}
	}
}
