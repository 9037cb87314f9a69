// Stand-in for UnityEngine.UI, state holders; nothing is drawn. Graphic, Text, Image keep what the game sets (colour,
// text, sprite, fill); Button has its click event (UnityEngine.Events.UnityEvent: a click is its Invoke, running every
// listener added) and Slider its value.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		float fill = 1f;

		// Kept between 0 and 1.
		public float fillAmount
		{
			get { return fill; }
			set { fill = Mathf.Clamp(value, 0f, 1f); }
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void RemoveAllListeners()
		{
			listeners.Clear();
		}

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public Graphic targetGraphic;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	// The value stays between minValue and maxValue.
	public class Slider : MonoBehaviour
	{
		public float minValue = 0f;
		public float maxValue = 1f;
		float current;

		public float value
		{
			get { return current; }
			set { current = Mathf.Clamp(value, minValue, maxValue); }
		}
	}
}
