using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>A run of the game as the host starts it: a save folder of its own, and the game's static fields as a new
/// process has them.</summary>
public static class Play
{
	static List<Tuple<FieldInfo, object>> initial;

	/// <summary>The first run on a new device.</summary>
	public static void NewGame ()
	{
		Application.persistentDataPath = Path.Combine (Path.GetTempPath (), "soccer-tests", Guid.NewGuid ().ToString ("N"));
		Start ();
	}

	/// <summary>Quits and starts the program again with the same save folder.</summary>
	public static void Restart ()
	{
		Application.Quit ();
		Start ();
	}

	static void Start ()
	{
		ResetStatics ();
		Engine.Output = null;
		Program.Start ();
	}

	public static void Type (params string[] lines)
	{
		foreach (string line in lines)
			Program.Type (line);
	}

	public static string Scene { get { return Engine.ActiveSceneName; } }

	public static T Find<T> () where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T> (); }

	public static bool Logged (string text) { return Engine.Log.Any (l => l.Contains (text)); }

	static void ResetStatics ()
	{
		IEnumerable<FieldInfo> fields = typeof(AdConstants).Assembly.GetTypes ()
			.Where (t => !t.ContainsGenericParameters)
			.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where (f => !f.IsLiteral && !f.IsInitOnly);
		if (initial == null) {
			foreach (Type t in typeof(AdConstants).Assembly.GetTypes ().Where (t => !t.ContainsGenericParameters))
				RuntimeHelpers.RunClassConstructor (t.TypeHandle);
			initial = fields.Select (f => Tuple.Create (f, Copy (f.GetValue (null)))).ToList ();
		}
		foreach (Tuple<FieldInfo, object> pair in initial)
			pair.Item1.SetValue (null, Copy (pair.Item2));
	}

	static object Copy (object value)
	{
		if (value is Array)
			return ((Array)value).Clone ();
		if (value is IList && value.GetType ().GetConstructor (new[] { typeof(ICollection) }) != null)
			return Activator.CreateInstance (value.GetType (), value);
		if (value is IList && value.GetType ().IsGenericType)
			return Activator.CreateInstance (value.GetType (), value);
		return value;
	}
}
