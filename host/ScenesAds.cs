// The ads' part of the host's table: the ad controller with the ad networks' listeners (on the object tagged "UI"),
// the no-video alert, the store, the earn-coins menu, the remove-ads dialog at the break and the feature-game banner.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void RegisterAds ()
	{
		Prefab ("AdController", () => {
			GameObject ui = Tagged ("AdController", "UI");
			ui.AddComponent<AdController> ();
			ui.AddComponent<AdmobAdListener> ();
			ui.AddComponent<ChartboostAdListener> ();
			ui.AddComponent<FacebookAdListener> ();
			ui.AddComponent<UnityAdListener> ();
			// The ads' test panel, switched off: its Awake keeps the object across scene loads.
			ui.AddComponent<AdUIHandling> ().enabled = false;
			return ui;
		});
		Prefab ("Menus/NoVideoAlert", () => {
			GameObject alert = Tagged ("NoVideoAlert", "NoAdsAlert");
			alert.AddComponent<NoVideoAlertDialogManager> ();
			return alert;
		});
		Prefab ("Menus/StoreMenu", () => Add<StoreMenuListener> ("StoreMenu").gameObject);
		Prefab ("Menus/EarnCoinsMenu", () => Add<EarnCoinsMenuListener> ("EarnCoinsMenu").gameObject);
		Prefab ("SubMenus/RemoveBreakTimeVideoDialog", () => {
			GameObject dialog = new GameObject ("RemoveBreakTimeVideoDialog");
			Add<RemoveBreakTimeVideoDialogListener> ("AlertBox", dialog);
			return dialog;
		});
		Prefab ("CrossPromoPrefab/FeatureGameBannerCanvas", () => {
			GameObject canvas = new GameObject ("FeatureGameBannerCanvas");
			MainFeatureGameAdManager banner = Add<MainFeatureGameAdManager> ("FeatureGameBanner", canvas);
			banner.itsparent = canvas;
			banner.mainImage = Add<Image> ("MainImage", banner.gameObject).gameObject;
			banner.logoImage = Add<Image> ("LogoImage", banner.gameObject).gameObject;
			return canvas;
		});
	}
}
