/*
 * Acts as an on-screen shoot button: it scales its GUITexture from an 800x600 layout and turns
 * touches on it into flags on the Ball.
 */
using UnityEngine;

public class Shoot : MonoBehaviour
{
	public Ball Ball;

	private GUITexture myGUITexture;

	private void Awake()
	{
		this.myGUITexture = base.GetComponent<GUITexture>();
	}

	private void Start()
	{
		this.ResizeGUI();
	}

	/// <summary>
	/// Scales position and width from the 800x600 reference. Width 100 on a 1600-wide screen gives
	/// 200. Height is set to the new width, so the button stays square.
	/// </summary>
	private void ResizeGUI()
	{
		float width = this.myGUITexture.pixelInset.width;
		float x = this.myGUITexture.pixelInset.x;
		float y = base.GetComponent<GUITexture>().pixelInset.y;
		float scale = width / 800f;
		float newWidth = scale * (float)Screen.width;
		float newX = x / 800f * (float)Screen.width;
		float newY = y / 600f * (float)Screen.height;
		this.myGUITexture.pixelInset = new Rect(newX, newY, newWidth, newWidth);
	}

	private void LateUpdate()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.touches[i];
			if (!this.myGUITexture.HitTest(touch.position))
			{
				continue;
			}
			// Touches that move inside the button are left unchanged, so a press stays held until
			// the touch ends or is canceled.
			if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary)
			{
				this.Ball.pressiPhoneShootButton = true;
			}
			else
			{
				if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
				{
					continue;
				}
				this.Ball.pressiPhoneShootButtonEnded = true;
				this.Ball.pressiPhoneShootButton = false;
			}
		}
	}
}
