/*
 * Each gameplay button only raises a flag on the Ball found by tag, and the player scripts act on
 * those flags. The camera button and the tutorial step are handled here directly. share is set in
 * Awake so other scripts can post notices through showNotificationLabelForText.
 */
using UnityEngine;
using UnityEngine.UI;

// The match HUD's buttons: pass, shoot, sprint, camera and pause, and its notice label.
public class HudButtonListener : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently awoken instance.
    /// </summary>
    public static HudButtonListener share;

    public GameObject Pass;
    public GameObject Kick;
    public GameObject Sprint;
    public Text notificationLabel;

    private Ball ball;

    void Awake()
    {
        share = this;
    }

    void Start()
    {
        ball = GameObject.FindGameObjectWithTag("Ball").GetComponent<Ball>();
        notificationLabel.gameObject.SetActive(false);
    }

    public void showNotificationLabelForText(string text, float time)
    {
        notificationLabel.text = text;
        notificationLabel.gameObject.SetActive(true);
        // A new notice cancels any pending hide, so the new text stays up for its full time rather
        // than vanishing early.
        CancelInvoke("hideNotificationLabel");
        Invoke("hideNotificationLabel", time);
    }

    void hideNotificationLabel()
    {
        notificationLabel.gameObject.SetActive(false);
    }

    public void passButtonClicked()
    {
        ball.pressiPhonePassButton = true;
    }

    public void shootButtonClicked()
    {
        ball.pressiPhoneShootButtonEnded = true;
    }

    public void sprintButtonClicked()
    {
        // Player.PlayByInput reads this flag, starts a 2 s sprint and resets it to false.
        ball.bSprintButton = true;
    }

    public void cameraButtonClicked()
    {
        Camera.main.GetComponent<Camera_Script>().changeCamera();
        // The tutorial hears about the camera change only during its CAMERA step.
        if (PlayerTrainingManager.instance && PlayerTrainingManager.state == PlayerTrainingManager.TutorialState.CAMERA)
            PlayerTrainingManager.instance.cameraChanged();
    }

    public void pauseButtonClicked()
    {
        // The pause menu is a prefab held by InstantiateMenuManager.
        Instantiate(InstantiateMenuManager.instance.pauseMenu);
    }
}
