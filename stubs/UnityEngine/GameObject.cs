// Stand-in for UnityEngine.GameObject and Transform: the hierarchy (names, tags, active flags with OnEnable/OnDisable),
// components, Find by name, path and tag, messages, and positions, rotations and scales through the parents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfFlag = true, keptOnLoad, isAsset;
		Transform t;

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name, params Type[] types)
		{
			this.name = name;
			tag = "Untagged";
			isAsset = Engine.BuildingAsset;
			t = new Transform ();
			t.owner = this;
			components.Add (t);
			Engine.Register (this);
			foreach (Type type in types)
				AddComponent (type);
		}

		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; }
		public int layer { get; set; }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeSelfFlag && (t.parent == null || t.parent.gameObject.activeInHierarchy) && !isAsset; } }
		public bool CompareTag (string other) { return tag == other; }

		public void SetActive (bool value)
		{
			if (activeSelfFlag == value)
				return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			if (was != activeInHierarchy)
				Engine.ActiveChanged (this, !was);
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.owner = this;
			components.Add (c);
			Engine.Added (c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component GetComponent (Type type) { return components.FirstOrDefault (c => type.IsInstanceOfType (c) && c); }
		public T GetComponent<T> () { return (T)(object)GetComponent (typeof(T)); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type && c); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		internal IEnumerable<GameObject> SelfAndDescendants (bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				yield break;
			yield return this;
			foreach (Transform child in t.children.ToArray ())
				foreach (GameObject g in child.gameObject.SelfAndDescendants (includeInactive))
					yield return g;
		}

		public T GetComponentInChildren<T> () { return GetComponentInChildren<T> (false); }
		public T GetComponentInChildren<T> (bool includeInactive) { return GetComponentsInChildren<T> (includeInactive).FirstOrDefault (); }
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }

		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			return SelfAndDescendants (includeInactive).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}

		/// <summary>
		/// Inactive objects in the chain are searched too, while Unity's GetComponentInParent
		/// without its includeInactive argument passes over inactive objects.
		/// </summary>
		public T GetComponentInParent<T> ()
		{
			for (Transform p = t; p != null; p = p.parent) {
				T c = p.gameObject.GetComponent<T> ();
				if (c != null)
					return c;
			}
			return default(T);
		}

		public void SendMessage (string method) { SendMessage (method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string method, object value) { SendMessage (method, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage (string method, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				received |= Engine.Call (b, method, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + method + " has no receiver!");
		}

		public void BroadcastMessage (string method) { BroadcastMessage (method, null); }

		public void BroadcastMessage (string method, object value)
		{
			foreach (GameObject g in SelfAndDescendants (false).ToArray ())
				g.SendMessage (method, value, SendMessageOptions.DontRequireReceiver);
		}

		public static GameObject Find (string path)
		{
			string[] parts = path.TrimStart ('/').Split ('/');
			foreach (GameObject g in Engine.SceneObjects ()) {
				if (!g.activeInHierarchy || g.name != parts [parts.Length - 1])
					continue;
				Transform p = g.transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0 && match; i--) {
					p = p.parent;
					match = p != null && p.name == parts [i];
				}
				if (match && (!path.StartsWith ("/") || p.parent == null))
					return g;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// An undefined tag gives an empty array here, whereas Unity throws for a tag that is
			// not defined in its tag manager.
			return Engine.SceneObjects ().Where (g => g.activeInHierarchy && g.tag == tag).ToArray ();
		}
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent (value, true); } }

		public void SetParent (Transform p) { SetParent (p, true); }

		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null)
				p.children.Add (this);
			// World position and rotation are kept but not world scale: localScale is left as it
			// was, where Unity adjusts it so the object keeps its size.
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
			if (was != gameObject.activeInHierarchy)
				Engine.ActiveChanged (gameObject, !was);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		public Transform Find (string path)
		{
			Transform cur = this;
			foreach (string part in path.Split ('/')) {
				cur = cur.children.FirstOrDefault (c => c.name == part);
				if (cur == null)
					return null;
			}
			return cur;
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation (value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformDirection (Vector3 d) { return Quaternion.Inverse (rotation) * d; }

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale, local = Quaternion.Inverse (rotation) * (p - position);
			return new Vector3 (local.x / s.x, local.y / s.y, local.z / s.z);
		}

		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 target) { rotation = Quaternion.LookRotation (target - position); }
		/// <summary>
		/// The up vector is ignored here and in the overload below, unlike Unity, which uses it to
		/// set the roll of the result.
		/// </summary>
		public void LookAt (Transform target, Vector3 up) { LookAt (target.position); }
		public void LookAt (Vector3 target, Vector3 up) { LookAt (target); }

		public void Rotate (Vector3 euler) { Rotate (euler, Space.Self); }
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z), Space.Self); }
		public void Rotate (float x, float y, float z, Space space) { Rotate (new Vector3 (x, y, z), space); }

		public void Rotate (Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler (euler);
			if (space == Space.Self)
				localRotation = localRotation * q;
			else
				rotation = q * rotation;
		}

		public void Rotate (Vector3 axis, float angle) { Rotate (axis, angle, Space.Self); }

		public void Rotate (Vector3 axis, float angle, Space space)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			if (space == Space.Self)
				localRotation = localRotation * q;
			else
				rotation = q * rotation;
		}
	}
}
