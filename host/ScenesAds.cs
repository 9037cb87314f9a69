// The ads' part of the host's table: the no-video alert and the store.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterAds ()
	{
		Prefab ("Menus/NoVideoAlert", () => {
			GameObject alert = Tagged ("NoVideoAlert", "NoAdsAlert");
			alert.AddComponent<NoVideoAlertDialogManager> ();
			return alert;
		});
		Prefab ("Menus/StoreMenu", () => Add<StoreMenuListener> ("StoreMenu").gameObject);
	}
}
