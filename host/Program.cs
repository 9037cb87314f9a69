// The host: plays Unity's part. It registers the build list and the scene and prefab table (Scenes.cs), starts the first
// scene, and reads typed lines: "METHOD [ARG]" clicks a button wired to METHOD, "wait SECONDS" runs frames, "touch X Y"
// and "release" put a finger on the screen and lift it, "show" prints the screen's text labels. Quitting ends the run.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		Application.persistentDataPath = Environment.GetEnvironmentVariable ("SOCCER_SAVE") ?? Application.persistentDataPath;
		Start ();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null)
			Type (line);
		if (!Application.quitRequested)
			Application.Quit ();
	}

	/// <summary>A new run of the program: the table registered and the first scene (the splash) loaded.</summary>
	public static void Start ()
	{
		Engine.Reset ();
		Scenes.Register ();
		Application.LoadLevel (0);
	}

	/// <summary>One typed line; a click is followed by one frame, so that what it started goes on.</summary>
	public static void Type (string line)
	{
		string[] words = line.Trim ().Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words [0].StartsWith ("#"))
			return;
		if (words [0] == "wait") {
			Engine.Run (words.Length > 1 ? float.Parse (words [1], System.Globalization.CultureInfo.InvariantCulture) : 1);
			return;
		}
		if (words [0] == "touch" || words [0] == "release") {
			// a finger on the screen at X Y (pixels from the lower left), or lifted; a frame follows, as after a click
			float[] at = words [0] == "touch" ? words [1].Split (' ').Select (n => float.Parse (n, System.Globalization.CultureInfo.InvariantCulture)).ToArray () : null;
			Input.touches = at == null ? new Touch[0] : new[] { new Touch { position = new Vector2 (at [0], at [1]), phase = Input.touchCount == 0 ? TouchPhase.Began : TouchPhase.Moved } };
			Engine.Frame ();
			return;
		}
		if (words [0] == "show") {
			foreach (UnityEngine.UI.Text label in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text> ())
				if (!string.IsNullOrEmpty (label.text))
					Debug.Log ("[show] " + label.name + ": " + label.text);
			foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel> ())
				if (!string.IsNullOrEmpty (label.text))
					Debug.Log ("[show] " + label.name + ": " + label.text);
			return;
		}
		if (!Click (words [0], words.Length > 1 ? words [1] : null))
			Debug.Log ("[no button] " + words [0]);
		Engine.Frame ();
	}

	/// <summary>Sends a button's method to the active scripts that have it; ARG names the clicked object. A named button
	/// calls the nearest script with the method on it or up its parents; else a button in a menu calls its own menu's
	/// scripts, when they have the method. A button that is hidden or disabled, or that an active child button lies over
	/// (a lock), is not reached; nor is a method that only a stand-in calls back.</summary>
	public static bool Click (string method, string arg)
	{
		if (method.EndsWith (Billing.InAppBilling.Callback)) {
			Debug.Log ("[click] " + method + ": only the store calls it back");
			return true;
		}
		GameObject clicked = arg == null ? null : GameObject.Find (arg) ?? UnityEngine.Object.FindObjectsOfType<Transform> ().Where (t => t.parent == null)
			.SelectMany (t => t.GetComponentsInChildren<Transform> (true)).Select (t => t.gameObject).FirstOrDefault (g => g.name == arg);
		for (int i = 0; clicked != null && i < clicked.transform.childCount; i++)
			if (clicked.transform.GetChild (i).gameObject.activeSelf && clicked.transform.GetChild (i).GetComponent<UnityEngine.UI.Button> () != null) {
				Debug.Log ("[click] " + arg + ": " + clicked.transform.GetChild (i).name + " lies over it");
				return true;
			}
		if (Refused (clicked))
			return true;
		bool found = false;
		MonoBehaviour[] scripts = UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ().Where (s => s.isActiveAndEnabled).ToArray ();
		for (Transform t = clicked == null ? null : clicked.transform; t != null; t = t.parent) {
			MonoBehaviour nearest = scripts.FirstOrDefault (s => s.transform == t && Handler (s, method) != null);
			if (nearest != null) {
				scripts = new[] { nearest };
				break;
			}
		}
		if (clicked != null && scripts.Any (s => s.transform.root == clicked.transform.root && Handler (s, method) != null))
			scripts = scripts.Where (s => s.transform.root == clicked.transform.root).ToArray ();
		foreach (MonoBehaviour script in scripts) {
			MethodInfo m = Handler (script, method);
			if (m == null)
				continue;
			found = true;
			// a line that names no button clicks the script's own button for the method, where it holds one by that name
			FieldInfo own = arg == null && m.Name.EndsWith ("Clicked") ? script.GetType ().GetField (m.Name.Substring (0, m.Name.Length - 7)) : null;
			if (own != null && Refused ((own.GetValue (script) as GameObject) ?? (own.GetValue (script) as Component)?.gameObject))
				continue;
			Debug.Log ("[click] " + script.GetType ().Name + "." + method.Substring (method.IndexOf ('.') + 1) + (arg == null ? "" : " " + arg));
			ParameterInfo[] p = m.GetParameters ();
			object value = p.Length == 0 ? null : Argument (p [0].ParameterType, arg);
			try {
				m.Invoke (script, p.Length == 0 ? new object[0] : new[] { value });
			} catch (TargetInvocationException e) {
				Engine.Errors.Add (e.InnerException.ToString ());
				Debug.Log ("Exception in " + method + ": " + e.InnerException);
			}
		}
		return found;
	}

	/// <summary>A button that takes no click, as Unity has it: hidden, or its Button or collider disabled.</summary>
	static bool Refused (GameObject button)
	{
		if (button == null || button.activeInHierarchy && (button.GetComponent<UnityEngine.UI.Button> ()?.enabled ?? true) && (button.GetComponent<Collider> ()?.enabled ?? true))
			return false;
		Debug.Log ("[click] " + button.name + ": " + (button.activeInHierarchy ? "disabled" : "hidden"));
		return true;
	}

	/// <summary>The script's handler for METHOD; "CLASS.METHOD" names one class's handler, as a button wired to it.</summary>
	static MethodInfo Handler (MonoBehaviour script, string method)
	{
		int dot = method.IndexOf ('.');
		if (dot >= 0 && script.GetType ().Name != method.Substring (0, dot))
			return null;
		return script.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public).FirstOrDefault (x => x.Name == method.Substring (dot + 1) && x.GetParameters ().Length <= 1);
	}

	static object Argument (Type type, string arg)
	{
		if (type == typeof(GameObject))
			return GameObject.Find (arg ?? "") ?? new GameObject (arg ?? "Button");
		if (type == typeof(string))
			return arg;
		return arg == null ? Activator.CreateInstance (type) : Convert.ChangeType (arg, type, System.Globalization.CultureInfo.InvariantCulture);
	}
}
