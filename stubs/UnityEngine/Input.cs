// Stand-in for Unity's Input (touches, keys, mouse position) and Screen. Nothing is attached, so the
// input stays at rest unless the host feeds it: it sets touches and mousePosition, and puts a key
// in keysDown / keysUp for the frame it went down or up.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		A,
		S,
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public int tapCount;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;

		static Input()
		{
			Engine.Resetting += () => {
				keysDown.Clear();
				keysUp.Clear();
				touches = new Touch[0];
				mousePosition = Vector3.zero;
			};
		}

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}
	}

	// The screen of a landscape phone, unless the host sets another size.
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}
}
