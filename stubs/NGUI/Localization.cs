// Stand-in for NGUI's Localization and UILocalize. No language tables ship with the game, so a key
// stands for itself in every language: selecting a language sets the label of each active
// UILocalize to its key's text.
using UnityEngine;

public static class Localization
{
	public static string language = "English";

	static Localization()
	{
		Engine.Resetting += () => language = "English";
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
