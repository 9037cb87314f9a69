// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UITexture). Nothing is drawn; each keeps
// what the game sets: text, sprite name, fill, texture, colour and size.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int width = 100;
	public int height = 100;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	float fill = 1f;

	// Kept between 0 and 1.
	public float fillAmount
	{
		get { return fill; }
		set { fill = Mathf.Clamp01(value); }
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
