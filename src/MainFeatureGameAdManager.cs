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
		fulladcounter = fulladcounter % (CrossPromoAdsLoader.totalfeatureimages+1);//feature images addition
		if(Application.platform == RuntimePlatform.Android)
		{			
			string ids = "id=";
			string  storeURL	  = CrossPromoAdsLoader.promoObjects[fulladcounter].url.Substring(CrossPromoAdsLoader.promoObjects[fulladcounter].url.IndexOf(ids)+ids.Length);
			bool isPackageIsInstalled = CrossPromoAdsLoader.checkIfPackageAppIsPresent(storeURL);

			if(isPackageIsInstalled)
			{
				fulladcounter++;
				fulladcounter = fulladcounter %(CrossPromoAdsLoader.totalfeatureimages+1);
			}		
		}
		

		string click;		
		if(CrossPromoAdsLoader.promoObjects[fulladcounter].iconSprite != null)
		{
			gameName.text = CrossPromoAdsLoader.promoObjects[fulladcounter].name;
			logoImage.GetComponent<Image>().sprite = CrossPromoAdsLoader.promoObjects[fulladcounter].iconSprite;
			mainImage.GetComponent<Image>().sprite = CrossPromoAdsLoader.promoObjects[fulladcounter].iconSprite;
			click = CrossPromoAdsLoader.promoObjects[fulladcounter].url;
		}else{			
			gameName.text = CrossPromoAdsLoader.featureImageObjects[fulladcounter].name;
			logoImage.GetComponent<Image>().sprite = CrossPromoAdsLoader.featureImageObjects[fulladcounter].iconSprite;
			mainImage.GetComponent<Image>().sprite = CrossPromoAdsLoader.featureImageObjects[fulladcounter].iconSprite;
			click = CrossPromoAdsLoader.featureImageObjects[fulladcounter].url;
		}		
		featureButton.onClick.RemoveAllListeners();
		featureButton.onClick.AddListener(() => {HandleClick(click);} ); 
		fulladcounter++;//for uniqueness
		AdConstants.showAd = false;
		Invoke("DisableMe",15f);
	}
	void DisableMe()
	{ 
		Destroy(itsparent.gameObject);
	}
	void HandleClick(string str)
	{
		Application.OpenURL(str);
	}
	public void onClick_Close()
	{		
		Destroy (itsparent.gameObject);
	}
}
