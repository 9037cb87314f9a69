// Stand-in for NGUI's controls (UISlider, UIInput, UIButton): each keeps the value the game or the
// player sets.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float current;

	// Kept between 0 and 1.
	public float value
	{
		get { return current; }
		set { current = Mathf.Clamp01(value); }
	}
}

public class UIInput : MonoBehaviour
{
	public string value = "";
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = new Color(1f, 1f, 1f, 1f);
}
