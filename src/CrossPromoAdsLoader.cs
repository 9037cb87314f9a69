using UnityEngine;
using System.Xml;

/// <summary>
/// The cross-promotion list the feature-game banner shows, read from Resources/CrossPromo: a dict for each promoted game
/// with its name, its store link, its icon and its feature image (in Resources/CrossPromoPrefab). A game listed without
/// an icon is shown with its feature image.
/// </summary>
public class CrossPromoAdsLoader
{
	public class PromoObject
	{
		public string name;
		public string url;
		public Sprite iconSprite;
	}

	public static PromoObject[] promoObjects;
	public static PromoObject[] featureImageObjects;
	// The last index of both lists.
	public static int totalfeatureimages;

	static CrossPromoAdsLoader ()
	{
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml (Resources.Load<TextAsset> ("CrossPromo").text);
		XmlNodeList games = xmlDoc.GetElementsByTagName ("dict");
		promoObjects = new PromoObject[games.Count];
		featureImageObjects = new PromoObject[games.Count];
		for (int i = 0; i < games.Count; i++) {
			XmlNodeList keys = games [i].ChildNodes;
			promoObjects [i] = new PromoObject ();
			promoObjects [i].name = keys [1].InnerText;
			promoObjects [i].url = keys [3].InnerText;
			if (keys [5].InnerText != string.Empty)
				promoObjects [i].iconSprite = Resources.Load<Sprite> ("CrossPromoPrefab/" + keys [5].InnerText);
			featureImageObjects [i] = new PromoObject ();
			featureImageObjects [i].name = promoObjects [i].name;
			featureImageObjects [i].url = promoObjects [i].url;
			featureImageObjects [i].iconSprite = Resources.Load<Sprite> ("CrossPromoPrefab/" + keys [7].InnerText);
		}
		totalfeatureimages = games.Count - 1;
	}

	public static bool checkIfPackageAppIsPresent (string package)
	{
		return MainMenuListener.checkPackageAppIsPresent (package);
	}
}
