/*
 * Shows a modal alert whose message and close-button visibility come from the static fields, so
 * callers set them before instantiating the prefab. Awake applies them and plays a bounce scale-in
 * that ignores time scale. OK fires the static event and close does not; both then destroy the
 * whole dialog hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertDialogManager : MonoBehaviour
{
    public delegate void OnClickEvent();

    public static event OnClickEvent AlertDialogConfirmButtonClicked;

    public static string descriptionText = null;
    public static string coinText;
    public static bool enableCloseButton;
    public static bool shouldShowCoinWidget;

    public Text descriptionLabel;
    public GameObject closeButton;
    public GameObject alertBoxBody;

    private void Awake()
    {
        if (!enableCloseButton)
        {
            Destroy(closeButton);
        }
        descriptionLabel.text = descriptionText;
        iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
    }

    public void closeButtonClicked()
    {
        // Clearing the event drops every subscriber, so no handler carries over to a later dialog
        // after a close.
        AlertDialogConfirmButtonClicked = null;
        Time.timeScale = 1f;
        if (UiWorldMapMenuListener.share != null)
        {
            UiWorldMapMenuListener.share.watchVideoToUnlock = false;
        }
        Destroy(transform.root.gameObject);
    }

    public void okButtonClicked()
    {
        Debug.Log("ok button taped on alertbox");
        if (AlertDialogConfirmButtonClicked != null)
        {
            AlertDialogConfirmButtonClicked();
        }
        Destroy(transform.root.gameObject);
    }
}
