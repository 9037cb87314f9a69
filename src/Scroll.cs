/*
 * Scrolls a material's main texture sideways at speed units per second.
 */
using UnityEngine;

public class Scroll : MonoBehaviour
{
	public Material _mat;

	private float scroll;

	public float speed;

	private void Start()
	{
	}

	private void Update()
	{
		// The offset is applied before the decrement, so each frame shows the previous frame's
		// value.
		this._mat.SetTextureOffset("_MainTex", new Vector2(this.scroll, 0f));
		this.scroll -= Time.deltaTime * this.speed;
	}
}
