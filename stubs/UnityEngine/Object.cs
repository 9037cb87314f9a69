// Stand-in for UnityEngine.Object, Component, Behaviour and MonoBehaviour: names, Unity's null for destroyed objects,
// Instantiate (a hierarchy cloned, serialized fields copied, references inside the copy pointed at the copy), Destroy at
// the end of the frame, Find calls, messages by reflection, Invoke and coroutines (run by Engine's frames).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		/// <summary>
		/// Uses the short type name, as in "Player (GameObject)", where Unity prints the full name,
		/// "Player (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) { return IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object o) { return o is Object ? this == (Object)o : o == null && IsNull (this); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t) { if (obj) Engine.DestroyLater (obj, t); }
		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null)
				go.transform.root.gameObject.keptOnLoad = true;
		}

		public static Object Instantiate (Object original)
		{
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// Anything that is neither a GameObject nor a Component comes back as the same object,
			// not copied, where Unity's Instantiate makes a new copy of it.
			if (source == null)
				return original;
			GameObject copy = Engine.Clone (source, null);
			return original is Component ? (Object)copy.GetComponent (original.GetType ()) : copy;
		}

		public static Object Instantiate (Object original, Transform parent)
		{
			Object copy = Instantiate (original);
			Transform t = (copy as GameObject ?? ((Component)copy).gameObject).transform;
			t.SetParent (parent, false);
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate (original);
			Transform t = (copy as GameObject ?? ((Component)copy).gameObject).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			Object copy = Instantiate (original, position, rotation);
			(copy as GameObject ?? ((Component)copy).gameObject).transform.SetParent (parent, true);
			return copy;
		}

		public static T Instantiate<T> (T original) where T : Object { return (T)Instantiate ((Object)original); }
		public static T Instantiate<T> (T original, Transform parent) where T : Object { return (T)Instantiate ((Object)original, parent); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate ((Object)original, position, rotation); }

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof(T)); }
		public static Object FindObjectOfType (Type type) { return FindObjectsOfType (type).FirstOrDefault (); }
		public static T[] FindObjectsOfType<T> () where T : Object { return FindObjectsOfType (typeof(T)).Cast<T> ().ToArray (); }

		public static Object[] FindObjectsOfType (Type type)
		{
			if (typeof(GameObject).IsAssignableFrom (type))
				return Engine.SceneObjects ().Where (g => g.activeInHierarchy).ToArray ();
			return Engine.SceneObjects ().Where (g => g.activeInHierarchy)
				.SelectMany (g => g.components).Where (c => type.IsInstanceOfType (c) && (!(c is Behaviour) || ((Behaviour)c).enabled))
				.ToArray ();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag (string t) { return owner.CompareTag (t); }

		public Component GetComponent (Type type) { return owner.GetComponent (type); }
		public T GetComponent<T> () { return owner.GetComponent<T> (); }
		public Component GetComponent (string type) { return owner.GetComponent (type); }
		public T GetComponentInChildren<T> () { return owner.GetComponentInChildren<T> (); }
		public T GetComponentInChildren<T> (bool includeInactive) { return owner.GetComponentInChildren<T> (includeInactive); }
		public T[] GetComponents<T> () { return owner.GetComponents<T> (); }
		public T[] GetComponentsInChildren<T> () { return owner.GetComponentsInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return owner.GetComponentsInChildren<T> (includeInactive); }
		public T GetComponentInParent<T> () { return owner.GetComponentInParent<T> (); }

		public void SendMessage (string method) { owner.SendMessage (method); }
		public void SendMessage (string method, object value) { owner.SendMessage (method, value); }
		public void SendMessage (string method, object value, SendMessageOptions options) { owner.SendMessage (method, value, options); }
		public void BroadcastMessage (string method) { owner.BroadcastMessage (method); }
		public void BroadcastMessage (string method, object value) { owner.BroadcastMessage (method, value); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (owner != null && owner.activeInHierarchy && awoken)
					Engine.Call (this, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && owner.activeInHierarchy; } }
		internal bool awoken, started;
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal object waitFor;
		internal bool done;
		internal MonoBehaviour owner;
		internal float wakeTime;
		internal int lastFrame;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForFixedUpdate : YieldInstruction { }

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }

		public Coroutine StartCoroutine (string method)
		{
			MethodInfo m = Engine.Method (GetType (), method);
			return StartCoroutine ((IEnumerator)m.Invoke (this, new object[m.GetParameters ().Length]));
		}

		public void Invoke (string method, float time) { Engine.Invoke (this, method, time, -1); }
		public void CancelInvoke () { Engine.CancelInvoke (this, null); }
		public void CancelInvoke (string method) { Engine.CancelInvoke (this, method); }

		public static void print (object message) { Debug.Log (message); }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		/// <summary>
		/// The header text is dropped. Unity's attribute keeps it for the Inspector.
		/// </summary>
		public HeaderAttribute (string header) { }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is not stored, so it cannot be read back from this attribute. Unity keeps it
		/// and adds that component when the script is added.
		/// </summary>
		public RequireComponent (Type type) { }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menu) { }
	}
}
