// Stand-in for NGUI's Localization and UILocalize. No language tables ship with the game, so a key
// stands for itself in every language: selecting a language sets the label of each active
// UILocalize to its key's text.
using UnityEngine;

public static class Localization
{
	// The selected language is kept in PlayerPrefs, so it holds after a restart.
	public static string language
	{
		get { return PlayerPrefs.GetString("Language", "English"); }
		set { PlayerPrefs.SetString("Language", value); }
	}

	public static void LoadAndSelect(string value)
	{
		language = value;
		foreach (UILocalize localize in Object.FindObjectsOfType<UILocalize>())
			localize.OnLocalize();
	}
}

public class UILocalize : MonoBehaviour
{
	public string key;

	internal void OnLocalize()
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(key)) label.text = key;
	}
}
