using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(GUITexture))]
public class Joystick_Script : MonoBehaviour
{
    private static string joysticksTag = "joystick";
    public bool touchPad, fadeGUI;
    public bool normalize = false;
    public Vector2 deadZone = Vector2.zero;
    public Vector2 position { get; private set; }

    private Rect touchZone;
    private static float tapTimeDelta = 0.3f;    // Time allowed between taps
    public int tapCount = -1;
    private int lastFingerId = -1;
    private float tapTimeWindow;
    private Vector2 fingerDownPos;
    private float firstDeltaTime;

    void Reset() {
        try {
            gameObject.tag = joysticksTag;
        } catch (System.Exception) {
            Debug.LogError("The \"" + joysticksTag + "\" tag has not yet been defined in the Tag Manager.");
            throw;
        }
    }


    #region Variables

	void Start() {
	}

	void ResizeGUI(){
		float width = GetComponent<GUITexture>().pixelInset.width;
		float old_x = GetComponent<GUITexture>().pixelInset.x;
		float old_y = GetComponent<GUITexture>().pixelInset.y;
		float scale = width / 800f;
		float new_width = (scale) * Screen.width;
		float new_x = (old_x / 800f * Screen.width);
		float new_y = (old_y / 600f * Screen.height);
		if (Screen.width == 1136){
			GetComponent<GUITexture>().pixelInset = new Rect(new_x, 64f, new_width, new_width);
		}
		else {
			GetComponent<GUITexture>().pixelInset = new Rect(new_x, new_y, new_width, new_width);
		}
	}

    void Awake() {

				// Scale GUI
		ResizeGUI();

        gui = GetComponent<GUITexture>();
        if (gui.texture == null) {
            gameObject.SetActive(false);
            return;
        }

        // Cache all joysticks in the scene
        if (!enumeratedJoysticks) {
            try {
                GameObject[] joystickGameObjects = GameObject.FindGameObjectsWithTag(joysticksTag);

                joysticks = new List<Joystick_Script>(joystickGameObjects.Length);
                foreach (GameObject joystickGameObject in joystickGameObjects) {
                    Joystick_Script thisJoystick = joystickGameObject.GetComponent<Joystick_Script>();
                    if (thisJoystick == null) {
                        throw new System.NullReferenceException("Joystick gameObject found without a suitable Joystick component.");
                    }
                    joysticks.Add(thisJoystick);
                }
                enumeratedJoysticks = true;
            } catch (System.Exception exception) {
                Debug.LogError("Error collecting Joystick objects: " + exception.Message);
                throw;
            }
        }

		defaultRect = gui.pixelInset;
		defaultRect.x += (transform.position.x * Screen.width);
		defaultRect.y += (transform.position.y * Screen.height);
		transform.position = new Vector3(0,0,transform.position.z);
		
        if (touchPad) {
            // The pad region will start off where the GUITexture initially was
            touchZone = defaultRect;
        } else {
			guiTouchOffset.x = defaultRect.width * 0.5f;	// Calculate pop-up region offset and center
			guiTouchOffset.y = defaultRect.height * 0.5f;
			guiCenter.x = defaultRect.x + guiTouchOffset.x;
			guiCenter.y = defaultRect.y + guiTouchOffset.y;

			guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;	// Calculate boundaries
			guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
			guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
            guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
       }
    }

    void OnDestroy() { enumeratedJoysticks = false; }   // The next scene's joysticks are cached anew

    public void Enable() { enabled = true; }
    public void Disable() { enabled = false; }

    public bool isFingerDown { get { return (lastFingerId != -1); } }

    public void Restart() {
                                                        // Get back default joystick info
        gui.pixelInset = defaultRect;

        lastFingerId = -1;                              // Release the finger control
        position = Vector2.zero;

        fingerDownPos = Vector2.zero;

        if (touchPad && fadeGUI) {
            gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.025f);
        }
    }

    public int latchedFinger { set {
            if (lastFingerId == value) Restart();
        } }

    static List<Joystick_Script> joysticks;            // A list of all the joysticks in the scene
    static bool enumeratedJoysticks = false;

    private GUITexture gui;							// Joystick graphic
    private Rect defaultRect;						// Default position / extents of the joystick graphic

																		
	private Vector2 guiTouchOffset;					// Offset to apply to touch input
	private Vector2 guiCenter;						// Center of joystick


    private readonly Boundary guiBoundary = new Boundary();		// Boundary for joystick graphic
	private GUITexture myGUITexture;

	#endregion


	void Update() {

        int count = 0;
		Touch[] tempTouches = new Touch[Input.touchCount];
		for (int ind=0; ind < Input.touchCount; ind++)
		{
			Touch currTouch = Input.touches[ind];
			if (currTouch.position.x < Screen.width / 2)
			{
				tempTouches[count] = currTouch;
				count++;
			}
		}

		int touches = count;

		#region HANDLE TAPPING - NOT CURRENTLY USED

		if (tapTimeWindow > 0) { tapTimeWindow -= Time.deltaTime; } else { tapCount = 0; }
        #endregion

        if (touches == 0) {
            Restart();      // If there are no touches on the joystick, reset it
        } else {
            for (int i = 0; i < touches; i++) {
                Touch touch = tempTouches[i];
                Vector2 joyPos = touch.position - guiTouchOffset;

                bool hitTest = false;                               // Determine the correct type of touch and test if it's on the joystick
                if (touchPad && touchZone.Contains(touch.position)) { hitTest = true; }
                else if (gui.HitTest(touch.position)) { hitTest = true; }

                if (hitTest) {

                    #region MANAGE TOUCHPAD - IF JOYSTICK IS TOUCHPAD, AND SCREEN TOUCH NOT IN THE 'TOUCHZONE'

                    if (lastFingerId == -1 || lastFingerId != touch.fingerId) {

                        if (touchPad) {
                            if (fadeGUI) {
                                gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.15f);
                            }
                            lastFingerId = touch.fingerId;                      // Associate the finger with this joystick
                            fingerDownPos = touch.position;                     // Latch the position for calculating touchpad delta
                        }

                        lastFingerId = touch.fingerId;

                        if (tapTimeWindow > 0) {                                // Manage tap stuff
                            tapCount++;
                        } else {
                            tapCount = 1;
                            tapTimeWindow = tapTimeDelta;
                        }

                        foreach (Joystick_Script j in joysticks) {              // Latch this finger against all other joysticks
                            if (j == this) continue;
                            j.latchedFinger = touch.fingerId;
                        }
                    }

                    #endregion
                }

                if (lastFingerId == touch.fingerId) {
                                                        // Override the tap count with what the iPhone SDK reports
                    if (touch.tapCount > tapCount) tapCount = touch.tapCount;

                    if (touchPad) {                     // MANAGE DISPLACEMENT BASED ON TYPE OF JOYSTICK
                                                        // For a touchpad, let's just set the position directly based on distance from initial touchdown
                        position = new Vector2(
                            Mathf.Clamp((touch.position.x - fingerDownPos.x) / (touchZone.width / 2), -1, 1),
                            Mathf.Clamp((touch.position.y - fingerDownPos.y) / (touchZone.height / 2), -1, 1));
                    } else {                            // Otherwise, the joystick will move with your finger
                        								//  ADJUST THE ON-SCREEN CIRCLE POSITION TO REFLECT YOUR FINGER POSITION
                        gui.pixelInset = new Rect( Mathf.Clamp(joyPos.x, guiBoundary.min.x, guiBoundary.max.x),
                                                   Mathf.Clamp(joyPos.y, guiBoundary.min.y, guiBoundary.max.y),
                                                   gui.pixelInset.width,
                                                   gui.pixelInset.height);
                    }
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {    // Check for the touch end
                        Restart();
                    }
                }
            }
        }

        if (!touchPad) {
                                                            // Get a value between -1 and 1 based on the joystick graphic location
            position = new Vector2(
                (gui.pixelInset.x + guiTouchOffset.x - guiCenter.x) / (guiTouchOffset.x),
                (gui.pixelInset.y + guiTouchOffset.y - guiCenter.y) / (guiTouchOffset.y));
        }

        float absoluteX = Mathf.Abs(position.x);                // Adjust for dead zone
        float absoluteY = Mathf.Abs(position.y);

        if (absoluteX < deadZone.x) {
                                                            // Report the joystick as being at the center if it's within the dead zone
            position = new Vector2(0, position.y);
        } else if (normalize) {
                                                            // Rescale the output after taking the dead zone into account
            position = new Vector2(
                Mathf.Sign(position.x) * (absoluteX - deadZone.x) / (1 - deadZone.x),
                position.y);
        }

        if (absoluteY < deadZone.y) {
            position = new Vector2(position.x, 0);
        } else if (normalize) {
            position = new Vector2(
                position.x,
                Mathf.Sign(position.y) * (absoluteY - deadZone.y) / (1 - deadZone.y));
        }
    }
}


public class Boundary
{
    public Vector2 min = Vector2.zero;
    public Vector2 max = Vector2.zero;
}
