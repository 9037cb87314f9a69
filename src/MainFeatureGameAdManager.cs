/*
 * Shows one full-screen cross-promotion entry each time it is enabled, cycling through entries
 * with a static counter shared by every instance. It picks the entry, fills the name and images,
 * wires the button to open that entry's link, and destroys its parent after 15 seconds or when
 * closed.
 */
using UnityEngine;
using UnityEngine.UI;
public class MainFeatureGameAdManager : MonoBehaviour {
	public static int fulladcounter=0;
	public GameObject itsparent;
	public Button featureButton;
	public GameObject mainImage,logoImage;
	public Text gameName;
	void OnEnable()
	{
		// Keeps the counter in 0..totalfeatureimages; with 3 feature images it cycles 0, 1, 2, 3.
		fulladcounter = fulladcounter % (CrossPromoAdsLoader.totalfeatureimages+1);//feature images addition
		if(Application.platform == RuntimePlatform.Android)
		{			
			string ids = "id=";
			// Takes everything after "id=" in the link as the package id.
			string  packageId	  = CrossPromoAdsLoader.promoObjects[fulladcounter].url.Substring(CrossPromoAdsLoader.promoObjects[fulladcounter].url.IndexOf(ids)+ids.Length);
			bool isPackageIsInstalled = CrossPromoAdsLoader.checkIfPackageAppIsPresent(packageId);

			if(isPackageIsInstalled)
			{
				// An already installed app is skipped by moving on to the next entry once.
				fulladcounter++;
				fulladcounter = fulladcounter %(CrossPromoAdsLoader.totalfeatureimages+1);
			}		
		}
		

		string clickUrl;		
		// Entries without a promo icon fall back to the feature image list at the same index.
		if(CrossPromoAdsLoader.promoObjects[fulladcounter].iconSprite != null)
		{
			gameName.text = CrossPromoAdsLoader.promoObjects[fulladcounter].name;
			logoImage.GetComponent<Image>().sprite = CrossPromoAdsLoader.promoObjects[fulladcounter].iconSprite;
			mainImage.GetComponent<Image>().sprite = CrossPromoAdsLoader.promoObjects[fulladcounter].iconSprite;
			clickUrl = CrossPromoAdsLoader.promoObjects[fulladcounter].url;
		}else{			
			gameName.text = CrossPromoAdsLoader.featureImageObjects[fulladcounter].name;
			logoImage.GetComponent<Image>().sprite = CrossPromoAdsLoader.featureImageObjects[fulladcounter].iconSprite;
			mainImage.GetComponent<Image>().sprite = CrossPromoAdsLoader.featureImageObjects[fulladcounter].iconSprite;
			clickUrl = CrossPromoAdsLoader.featureImageObjects[fulladcounter].url;
		}		
		// Clearing first stops listeners from earlier enables opening old links too.
		featureButton.onClick.RemoveAllListeners();
		featureButton.onClick.AddListener(() => {HandleClick(clickUrl);} ); 
		// Advances so the next enable shows a different entry.
		fulladcounter++;//for uniqueness
		AdConstants.showAd = false;
		Invoke("DisableMe",15f);
	}
	void DisableMe()
	{ 
		Destroy(itsparent.gameObject);
	}
	void HandleClick(string url)
	{
		Application.OpenURL(url);
	}
	public void onClick_Close()
	{		
		Destroy (itsparent.gameObject);
	}
}
