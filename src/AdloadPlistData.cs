using UnityEngine;
using System.Collections;
using System.Xml;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using ChartboostSDK;
using UnityEngine.UI;


using GoogleMobileAds.Api;

public class AdloadPlistData : MonoBehaviour
{


	bool  isServerFileAvailable=false;
	public TextAsset androidXmlDataFile,iosXmlDataFile;

	public string iosLinkXML;
	public string androidLinkXML;
	public bool isLocalXML;

	private WWW www;


	private string url = string.Empty;
	bool waitForInternet;
	const float LOAD_READY_PERCENTAGE = 0.9f; //Waiting for 90% to let Unity needs ~10% to actually activate the scene.

	public int timeToWieghtForLoading = 5;//it would wieght in splash screen for 5 sec 

	public GameObject privacypolicyDialog;

	void Awake ()
	{
		DontDestroyOnLoad (this);
	}


	void Start ()
	{
		if (isLocalXML) {
			loadXML (string.Empty);
		} else {
			#if UNITY_EDITOR || UNITY_ANDROID
			www = new WWW (androidLinkXML);

			#elif UNITY_IPHONE
			www = new WWW(iosLinkXML);
			#endif

			StartCoroutine (GetServerXml ());

			}
		}

		IEnumerator GetServerXml ()
		{
			waitForInternet = true;

			StartCoroutine (checkInternetFile (isConnected => {

				if (isConnected == true && waitForInternet) {
					waitForInternet = false;
					loadXML (www.text);
				} 


			}));

			yield return new WaitForSeconds (timeToWieghtForLoading);

			if (waitForInternet) {
				waitForInternet = false;
				loadXML (string.Empty);
			}

		}

		IEnumerator checkInternetFile (Action<bool> action)
		{
			yield return www;

			if (www.error != null) {
				action (false);
			} else {
				action (true);
			}


		}


		void loadXML (string text)
		{
			//Load the txtAsset using  an XmlDocument
			XmlDocument xmlDoc = new XmlDocument ();
			xmlDoc.XmlResolver = null;
			if (text.Equals (string.Empty)) {
				#if UNITY_IPHONE && !UNITY_EDITOR
				xmlDoc.LoadXml (iosXmlDataFile.text);
				#else
				xmlDoc.LoadXml (androidXmlDataFile.text);
				#endif
			} else {
				xmlDoc.LoadXml (text);
			}

			//Put all the elements of <dict> </dict> in a nodelist
			XmlNodeList content = xmlDoc.GetElementsByTagName ("dict");

			for (int i = 0; i < content.Count; i++) {

				XmlNode dict = content [i];
				XmlNodeList keys = dict.ChildNodes;




				if (keys [0].InnerText == "appLink") {
					AssignGameSpecs (keys);
				} else if (keys [0].InnerText == "onBecomeActive") {
					AssignAdsPriority (keys);
				} else if (keys [0].InnerText == "admobBanner") {
					AssignAdsKeys (keys);
				} else if (keys [0].InnerText == "adAfterPlay") {
					AssignAdsSpecs (keys);
				}

			}


			if(!AdConstants.shoudDisplayPolicies()){
				Instantiate (Resources.Load ("AdController"));
			} else {
				privacypolicyDialog.SetActive (true);
				Debug.Log ("privacy policy");
			}
		}



		IEnumerator LoadingSceneRealProgress (string sceneName)
	{	
		Debug.Log ("coming 1");

		Debug.Log ("coming 2");

		sceneAO = SceneManager.LoadSceneAsync (sceneName);
		sceneAO.allowSceneActivation = false;
		Debug.Log ("coming 3");

		while (!sceneAO.isDone) {
			Debug.Log ("coming 4");

			if (sceneAO.progress >= LOAD_READY_PERCENTAGE) {
				Debug.Log ("coming 5 true");

				sceneAO.allowSceneActivation = true;
			}
			yield return null;
		}

		yield return null;
	}

	AsyncOperation sceneAO;

	void AssignGameSpecs (XmlNodeList values)
	{
		AdConstants.packageName = values [1].InnerText;
		AdConstants.developerAccountLink = values [3].InnerText;
		AdConstants.promotedGameLink = values [5].InnerText;
	}

	void AssignAdsSpecs (XmlNodeList values)
	{
		AdConstants.adAfterPlay = int.Parse (values [1].InnerText);
		AdConstants.timeToDelayAds = int.Parse (values [3].InnerText);
		AdConstants.shouldBannerShowInMatch = int.Parse (values [5].InnerText);

	}

	void AssignAdsPriority (XmlNodeList values)
	{
		AdConstants.onBecomeActiveValues = values [1].InnerText;
		AdConstants.onGameoverValues = values [3].InnerText;
		AdConstants.onHalfSummaryMenuValues = values [5].InnerText;
		AdConstants.onMainMenuValues = values [7].InnerText;
		AdConstants.onPauseValues = values [9].InnerText;
		AdConstants.onPlayingValues = values [11].InnerText;
		AdConstants.onRewardedValues = values [13].InnerText;
		AdConstants.moreGamesPreferenceItem = int.Parse (values [15].InnerText);
	}

	void AssignAdsKeys (XmlNodeList values)
	{
		AdConstants.admobBannerID = values [1].InnerText;
		AdConstants.admobStaticID = values [3].InnerText;
		AdConstants.admobVideoID = values [5].InnerText;
		AdConstants.admobRewardedID = values [7].InnerText;
		AdConstants.unityAppID = values [9].InnerText;
		AdConstants.unityVideoID = values [11].InnerText;
		AdConstants.unityRewardedVideoID = values [13].InnerText;
		AdConstants.facebookBannerID = values [15].InnerText;
		AdConstants.facebookStaticID = values [17].InnerText;
		AdConstants.facebookVideoID = values [19].InnerText;
		AdConstants.chartboostAppID = values [21].InnerText;
		AdConstants.chartboostAppSignature = values [23].InnerText;
	}
}
