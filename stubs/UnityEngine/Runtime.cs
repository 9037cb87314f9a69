// Stand-in for Unity's runtime services: Time (a fixed step per frame, never the wall clock), Debug (lines to the
// host's output), Application (scene loads from the host's build list, OpenURL written to the log), PlayerPrefs (in
// memory, saved as a file under persistentDataPath), Resources (text files from src/Resources, prefabs from the host's
// table, any other asset a blank placeholder named after its path) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get { return Engine.Step * timeScale; } }
		public static float fixedDeltaTime { get { return Engine.Step; } }
		public static float unscaledDeltaTime { get { return Engine.Step; } }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; }
		public static int frameCount { get; private set; }

		internal static void Reset ()
		{
			time = realtimeSinceStartup = 0;
			frameCount = 0;
			timeScale = 1;
		}

		internal static void Advance ()
		{
			frameCount++;
			time += deltaTime;
			realtimeSinceStartup += Engine.Step;
		}

		static Time () { Reset (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Write (message == null ? "Null" : message.ToString ()); }
		public static void Log (object message, Object context) { Log (message); }
		/// <summary>
		/// Printed exactly like Log, with no warning mark, unlike Unity, which records it as a
		/// warning.
		/// </summary>
		public static void LogWarning (object message) { Log (message); }
		public static void LogError (object message) { Engine.Write ("Error: " + message); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, OSXEditor }

	public static class Application
	{
		/// <summary>The folder for saved data; the host sets it.</summary>
		public static string persistentDataPath = Path.Combine (Directory.GetCurrentDirectory (), "save");
		/// <summary>
		/// Always Android here, whatever machine runs it, unlike Unity, which reports the platform
		/// actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int targetFrameRate { get; set; }
		public static bool quitRequested { get; private set; }
		public static int loadedLevel { get { return Engine.ActiveScene; } }
		public static string loadedLevelName { get { return Engine.ActiveSceneName; } }

		public static void LoadLevel (string name) { Engine.LoadScene (Engine.SceneIndex (name)); }
		public static void LoadLevel (int index) { Engine.LoadScene (index); }
		public static void OpenURL (string url) { Engine.Write ("[open url] " + url); }

		/// <summary>
		/// The program keeps running after this, only flagged through quitRequested, unlike Unity,
		/// whose Quit ends the player.
		/// </summary>
		public static void Quit ()
		{
			quitRequested = true;
			PlayerPrefs.Save ();
			Engine.Write ("[quit]");
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, JsonElement> Values {
			get {
				if (values == null)
					values = File.Exists (FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (File.ReadAllText (FilePath))
						: new Dictionary<string, JsonElement> ();
				return values;
			}
		}

		/// <summary>Drops what is in memory, so the next read takes the saved file, as a new run of the program.</summary>
		internal static void Reload () { values = null; }

		static void Set (string key, object value) { Values [key] = JsonSerializer.SerializeToElement (value); }

		static T Get<T> (string key, T fallback, JsonValueKind kind, Func<JsonElement, T> read)
		{
			JsonElement e;
			return Values.TryGetValue (key, out e) && e.ValueKind == kind ? read (e) : fallback;
		}

		public static void SetInt (string key, int value) { Set (key, new[] { (object)value }); }
		public static void SetFloat (string key, float value) { Set (key, new[] { (object)value, "f" }); }
		public static void SetString (string key, string value) { Set (key, value); }
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static float GetFloat (string key) { return GetFloat (key, 0); }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string fallback) { return Get (key, fallback, JsonValueKind.String, e => e.GetString ()); }
		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static void DeleteKey (string key) { Values.Remove (key); }
		public static void DeleteAll () { Values.Clear (); }

		public static int GetInt (string key, int fallback)
		{
			return Get (key, fallback, JsonValueKind.Array, e => e.GetArrayLength () == 1 ? e [0].GetInt32 () : fallback);
		}

		public static float GetFloat (string key, float fallback)
		{
			return Get (key, fallback, JsonValueKind.Array, e => e.GetArrayLength () == 2 ? e [0].GetSingle () : fallback);
		}

		public static void Save ()
		{
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllText (FilePath, JsonSerializer.Serialize (Values));
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes (text); } }
	}

	public static class Resources
	{
		static string Folder { get { return Path.Combine (AppContext.BaseDirectory, "Resources"); } }

		static string TextFile (string path)
		{
			string dir = Path.Combine (Folder, Path.GetDirectoryName (path) ?? "");
			return Directory.Exists (dir) ? Directory.GetFiles (dir, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
		}

		public static Object Load (string path) { return Load (path, typeof(Object)); }
		public static T Load<T> (string path) where T : Object { return Load (path, typeof(T)) as T; }

		public static Object Load (string path, Type type)
		{
			string file = TextFile (path);
			if (file != null && type.IsAssignableFrom (typeof(TextAsset)))
				return new TextAsset { name = Path.GetFileName (path), text = File.ReadAllText (file) };
			if (type == typeof(Object) || type == typeof(GameObject))
				return Engine.LoadPrefab (path);
			if (typeof(Component).IsAssignableFrom (type))
				return Engine.LoadPrefab (path).GetComponent (type);
			if (type.IsAbstract || type == typeof(TextAsset))
				return null;
			Object placeholder = (Object)Activator.CreateInstance (type);
			placeholder.name = Path.GetFileName (path);
			return placeholder;
		}
	}
}
