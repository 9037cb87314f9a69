/*
 * Shows the saved coin count from GameConstants in the menu header, reading it at Start and on
 * every updateCoins call, and shows or hides the home button.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeaderMenuListener : MonoBehaviour
{
    public Text coinsLabel;
    public GameObject homeButton;

    void Start()
    {
        updateCoins();
    }

    public void updateCoins()
    {
        coinsLabel.text = string.Empty + GameConstants.getCoins();
    }

    public void disableHomeButton()
    {
        homeButton.SetActive(false);
    }

    public void enableHomeButton()
    {
        homeButton.SetActive(true);
    }
}
