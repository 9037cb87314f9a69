// Stand-in for Unity's rendering objects: renderers, mesh filters, materials, shaders, textures, sprites, the
// camera and particle systems. Nothing is drawn; each keeps the state the game sets and reads.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		// Shaders are found by name; every name stands for a shader here.
		public static Shader Find(string name)
		{
			Shader shader = new Shader();
			shader.name = name;
			return shader;
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	// Art is blank here: every pixel of a texture is clear.
	public class Texture2D : Texture
	{
		public Color GetPixel(int x, int y)
		{
			return Color.clear;
		}
	}

	public class Sprite : Object
	{
	}

	// A material keeps its named properties; color and mainTexture are "_Color" and "_MainTex".
	public class Material : Object
	{
		public Shader shader;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material()
		{
		}

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetColor(string name, Color value)
		{
			colors[name] = value;
		}

		public Color GetColor(string name)
		{
			Color value;
			return colors.TryGetValue(name, out value) ? value : new Color(1f, 1f, 1f, 1f);
		}

		public void SetTexture(string name, Texture value)
		{
			textures[name] = value;
		}

		public Texture GetTexture(string name)
		{
			Texture value;
			return textures.TryGetValue(name, out value) ? value : null;
		}

		public void SetTextureOffset(string name, Vector2 value)
		{
			offsets[name] = value;
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}
	}

	// A renderer's materials are the ones the scene gave it (set by the host), one per slot.
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];
	}

	public class MeshRenderer : Renderer
	{
	}

	// Holds a mesh; the game only names it.
	public class MeshFilter : Component
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Camera : Behaviour
	{
		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled) return camera;
				}
				return null;
			}
		}
	}
}
