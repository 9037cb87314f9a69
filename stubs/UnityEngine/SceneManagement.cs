// Stand-in for UnityEngine.SceneManagement: scenes of the host's build list, loaded by name or index.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get { return Engine.ActiveSceneName; } }
		public int buildIndex { get { return Engine.ActiveScene; } }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene () { return new Scene (); }
		public static void LoadScene (string name) { Application.LoadLevel (name); }
		public static void LoadScene (int index) { Application.LoadLevel (index); }

		/// <summary>Waits one frame, then loads at the end of the frame the caller lets it (allowSceneActivation).</summary>
		public static AsyncOperation LoadSceneAsync (string name) { return new AsyncOperation (Engine.SceneIndex (name)); }
	}
}

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		readonly int scene;
		bool activation = true;

		internal AsyncOperation (int scene) { this.scene = scene; }

		public float progress { get { return isDone ? 1 : 0.9f; } }
		public bool isDone { get; private set; }

		public bool allowSceneActivation {
			get { return activation; }
			set {
				activation = value;
				if (value && !isDone) {
					isDone = true;
					Engine.LoadScene (scene);
				}
			}
		}
	}
}
