// The host's table: the build list of scenes and, for each scene and prefab path that carries the game's scripts, its
// objects and scripts. A script's public object fields that a scene would fill get blank placeholders (Fill); what only
// a scene would hold (an array's length, a starting flag, a position) is set here. Each part of the game keeps its
// scenes and prefabs in a file of its own (Scenes*.cs), called from Register.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static void Register ()
	{
		Scene ("Splash", () => Add<SplashScreenManager> ("SplashScreen"));
		Scene ("PluginScene", () => {
			GameObject loading = Add<LoadingScreen> ("LoadingScreen").gameObject;
			Add<LoadingMenuManager> ("LoadingQuote", loading);
			PrivacyPolicyManager dialog = Add<PrivacyPolicyManager> ("PrivacyPolicyDialog");
			dialog.loadingScreen = loading;
			dialog.gameObject.SetActive (false);
			AdloadPlistData plist = Add<AdloadPlistData> ("AdloadPlistData");
			plist.isLocalXML = true;
			plist.androidXmlDataFile = Resources.Load<TextAsset> ("AdSettings");
			plist.privacypolicyDialog = dialog.gameObject;
			Add<CoreLevels> ("CoreLevels", plist.gameObject);
		});
		Scene ("MainMenu", () => {
			StartUpGameListener start = Add<StartUpGameListener> ("StartUp");
			start.continueButton = new GameObject ("ContinueButton");
			start.continueButton.transform.parent = start.transform;
			start.continueButton.SetActive (false);
			start.headerMenu = Header ();
			start.MenuManagement = MenuManagement ();
			SoundManager ();
			Add<FriendlyMatch> ("FriendlyButton");
			MenuPlayer ();
		});
		Prefab ("Scenes/Promo", () => {
			GameObject promo = Tagged ("Promo", "Promo");
			Add<Animation> ("PromoPlayer", promo).gameObject.AddComponent<PlayerPromoScript> ();
			return promo;
		});
		MainMenuPrefabs ();
		RegisterAds ();
		Match ();
		RegisterSetup ();
		RegisterCustomize ();
		RegisterCups ();
		RegisterWorldMap ();
	}

	// ---- the table's words ----

	static void Scene (string name, Action build)
	{
		Engine.AddScene (name, () => {
			build ();
			foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ().ToList ())
				Fill (script);
		});
	}

	static void Prefab (string path, Func<GameObject> build)
	{
		Engine.AddPrefab (path, () => {
			GameObject root = build ();
			foreach (MonoBehaviour script in root.GetComponentsInChildren<MonoBehaviour> (true))
				Fill (script);
			return root;
		});
	}

	/// <summary>A new object carrying a script, under a parent if one is given.</summary>
	static T Add<T> (string name, GameObject parent = null) where T : Component
	{
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.SetParent (parent.transform, false);
		return g.AddComponent<T> ();
	}

	static GameObject Tagged (string name, string tag)
	{
		GameObject g = new GameObject (name);
		g.tag = tag;
		return g;
	}

	/// <summary>What the editor would leave in a script's empty public fields: blank objects of the engine's types,
	/// empty strings, arrays and lists.</summary>
	static void Fill (MonoBehaviour script)
	{
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			Type type = f.FieldType;
			object value = f.GetValue (script);
			if ((value is UnityEngine.Object ? (UnityEngine.Object)value : value != null) || f.IsNotSerialized)
				continue;
			if (type == typeof(string))
				f.SetValue (script, "");
			else if (type.IsArray)
				f.SetValue (script, Array.CreateInstance (type.GetElementType (), 0));
			else if (typeof(IList).IsAssignableFrom (type) && !type.IsAbstract)
				f.SetValue (script, Activator.CreateInstance (type));
			else if (type.Assembly != typeof(GameObject).Assembly || type == typeof(TextAsset) || type.IsAbstract)
				continue;
			else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom (type)) {
				GameObject blank = new GameObject (f.Name);
				blank.transform.SetParent (script.transform, false);
				f.SetValue (script, type == typeof(GameObject) ? blank : type == typeof(Transform) ? blank.transform : (object)blank.AddComponent (type));
			} else if (typeof(UnityEngine.Object).IsAssignableFrom (type)) {
				UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance (type);
				blank.name = f.Name;
				f.SetValue (script, blank);
			}
		}
	}
}
