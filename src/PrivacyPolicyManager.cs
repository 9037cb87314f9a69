/*
 * Runs the privacy consent screen: Awake hides it when policies should not be shown; otherwise the
 * ok and no buttons each log an analytics event, create the AdController prefab, load the next
 * scene by build index, hide the screen and store the policy choice, and the privacy button opens
 * a policy page. Only the ok path records user consent.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;
public class PrivacyPolicyManager : MonoBehaviour
{
	public GameObject loadingScreen;
    private string FinalPunchUrl = "https://policies.example/game-one/privacy";  
    private string FightingArenaUrl = "https://policies.example/game-two/privacy";
	private string ZalbeVelUrl = "https://policies.example/studio/privacy";
    [Header("Check only one of them")]
    public bool FinalPunchPP;
    public bool FightingArenaPP;
    public bool ZalbeVelPP;
    
    void Awake()
    {
        if (AdConstants.shoudDisplayPolicies() == false)
        {
            this.gameObject.SetActive(false);
        }
    }
    void Update()
    {
    }
    private void disablePolicies()
    {
        // Storing 0 marks the policy screen as already answered.
        PlayerPrefs.SetInt("PrivacyPolicy", 0);
        PlayerPrefs.Save();
    }
    public void okButtonClicked()
    {
        LoadingScreen.privacyok = true;
        string eventName = "OkButtonClickedPrivacyPolicy";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        {
        // The extra braces form a plain block; the value only tags which button was pressed.
        parameters.Add("okButtonClickedprivacypolicy", 2);
        };
        Analytics.CustomEvent(eventName, parameters);

        Instantiate(Resources.Load("AdController"));
        // The scene after this one in the build order.
        Application.LoadLevel((Application.loadedLevel + 1));
        this.gameObject.SetActive(false);
        disablePolicies();
        
        // Only the ok path writes consent; the no path leaves the key untouched.
        PlayerPrefs.SetInt("userConsent", 1);
        PlayerPrefs.Save();
        // Hides the loading screen three seconds later.
        Invoke("waitoff", 3);
    }
    public void noButtonClicked()
    {
        LoadingScreen.privacyok = true;
        string eventName = "NoButtonClickedPrivacyPolicy";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        {
            parameters.Add("noButtonClickedprivacypolicy", 1);
        };
        Analytics.CustomEvent(eventName, parameters);

        Instantiate(Resources.Load("AdController"));
        Application.LoadLevel((Application.loadedLevel + 1));
        this.gameObject.SetActive(false);
        disablePolicies();

        Invoke("waitoff", 3);
    }
    void waitoff()
    {
        loadingScreen.SetActive(false);
    }
    public void privacyButtonClicked()
    {
        string eventName = "PrivacyPolicyButtonClicked";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        {
            parameters.Add("privacypolicyClickedprivacypolicy", 3);
        };
        Analytics.CustomEvent(eventName, parameters);

        if (FinalPunchPP)
        {           
            Application.OpenURL(FinalPunchUrl);
        }
        else if (FightingArenaPP)
        {
            Application.OpenURL(FightingArenaUrl);
        }
        else
        {
            Application.OpenURL(ZalbeVelUrl);
        }
    }
}
