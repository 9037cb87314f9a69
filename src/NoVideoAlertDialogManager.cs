using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The static text must be set before the dialog is created. Start copies it once.
/// </summary>
public class NoVideoAlertDialogManager : MonoBehaviour {

	public static string descriptionText;
	public Text description;

	// Use this for initialization
	void Start () {
		description.text = descriptionText;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void okButtonClicked()
	{
		// Removes the whole dialog, not just this component.
		Destroy(transform.root.gameObject);	
	}
}
