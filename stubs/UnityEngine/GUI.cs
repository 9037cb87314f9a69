// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin) and GUITexture.
// Nothing is drawn and there is no pointer over a GUI, so no GUI button is ever clicked.
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		public static void Label(Rect position, string text)
		{
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
		}

		public static bool Button(Rect position, string text)
		{
			return false;
		}
	}

	public static class GUILayout
	{
		public static void Label(string text)
		{
		}

		public static bool Button(string text)
		{
			return false;
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}
	}

	// A screen-space picture: its rectangle in pixels, its texture and its tint. As in Unity, a destroyed one's
	// rectangle can't be set.
	public class GUITexture : Behaviour
	{
		Rect inset;
		public Rect pixelInset { get { return inset; } set { if (destroyed) throw new MissingReferenceException ("The object of type 'GUITexture' has been destroyed but you are still trying to access it."); inset = value; } }
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public bool HitTest(Vector3 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}
	}

	public class MissingReferenceException : System.Exception
	{
		public MissingReferenceException (string message) : base (message) { }
	}
}
