// Stand-in for NGUI's label effects: TypewriterEffect shows its label's text a letter at a time,
// UICountingLabel counts its label up to endingValue. Both run on the unscaled clock.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	string fullText;
	string shown;
	float startTime;

	// Starts the current text of the label again from its first letter.
	public void ResetToBeginning()
	{
		UILabel label = GetComponent<UILabel>();
		fullText = label.text ?? "";
		shown = null;
		startTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		UILabel label = GetComponent<UILabel>();
		if (label == null) return;
		// A text the game writes afterwards is typed anew.
		if (fullText == null || (shown != null && label.text != shown)) ResetToBeginning();
		int count = Mathf.Min(fullText.Length, (int)((Time.realtimeSinceStartup - startTime) * charsPerSecond));
		shown = fullText.Substring(0, count);
		label.text = shown;
	}
}

// Counts from 0 to endingValue in one second.
public class UICountingLabel : MonoBehaviour
{
	public int endingValue;
	float startTime = -1f;

	void Update()
	{
		UILabel label = GetComponent<UILabel>();
		if (label == null) return;
		if (startTime < 0f) startTime = Time.realtimeSinceStartup;
		float factor = Mathf.Clamp01(Time.realtimeSinceStartup - startTime);
		label.text = ((int)(endingValue * factor)).ToString();
	}
}
