// Stand-in for NGUI's tweens (UITweener, TweenScale, TweenRotation, TweenColor). An enabled tween
// waits its delay, goes from "from" to "to" over its duration on the unscaled clock, then ends and
// disables itself; enabling it again plays it again.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	float startTime = -1f;

	protected abstract void OnUpdate(float factor);

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		if (startTime < 0f) startTime = now + delay;
		if (now < startTime) return;
		float factor = duration > 0f ? Mathf.Clamp01((now - startTime) / duration) : 1f;
		OnUpdate(factor);
		if (factor >= 1f)
		{
			startTime = -1f;
			enabled = false;
		}
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
	}
}

// Tints the widget on its object, or else the first material of its renderer.
public class TweenColor : UITweener
{
	public Color from = new Color(1f, 1f, 1f, 1f);
	public Color to = new Color(1f, 1f, 1f, 1f);

	protected override void OnUpdate(float factor)
	{
		Color color = Color.Lerp(from, to, factor);
		UIWidget widget = GetComponent<UIWidget>();
		Renderer renderer = GetComponent<Renderer>();
		if (widget != null) widget.color = color;
		else if (renderer != null && renderer.materials.Length > 0) renderer.materials[0].color = color;
	}
}
