/*
 * Toggles pause and shows the matching button sprite.
 */
using UnityEngine;

public class PauseResumeHUD : MonoBehaviour {
	public Sprite pauseSprite;
	public Sprite continueSprite;
	private bool bPaused = false;
	private UnityEngine.UI.Image image;

	// Use this for initialization
	void Start () {
		image = GetComponent<UnityEngine.UI.Image>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick(){
		if (bPaused) {
			bPaused =false;
			image.sprite = pauseSprite;
			Time.timeScale = 1f;
		}
		else {
			// A time scale of 0 stops time-based updates until resuming sets it back to 1.
			Time.timeScale = 0f;
			bPaused = true;
			image.sprite = continueSprite;
		}
	}
	
}
