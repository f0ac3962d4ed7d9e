// Stand-in for the Unity engine (host): rendering as plain state - renderers with per-renderer materials, meshes, textures, GUI/Gizmos, fog, particle systems, lines.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		internal Renderer owner;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material() { }
		internal Material(Material source) { name = source.name; colors = new Dictionary<string, Color>(source.colors); }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out var c) ? c : Color.white; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;

		// Like Unity, reading gives this renderer its own copy of a material it shares (also after Instantiate).
		public Material material
		{
			get
			{
				if (mat == null || mat.owner != this) { mat = mat == null ? new Material() : new Material(mat); mat.owner = this; }
				return mat;
			}
			set { mat = value; if (value != null) value.owner = this; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];
		float startWidth = 1, endWidth = 1;
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; }
	}

	public class MeshFilter : Component { public Mesh mesh; }

	public class Texture : Object { }

	public enum TextureFormat { ARGB32 = 5 }

	public class Texture2D : Texture
	{
		readonly int width;
		readonly Color[] pixels;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		/// <summary>
		/// This does nothing; the pixels only stay in the array, whereas Unity uploads them to the
		/// GPU.
		/// </summary>
		public void Apply() { }
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		/// <summary>
		/// This draws nothing, whereas Unity draws the texture when called from OnGUI.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		/// <summary>
		/// This draws nothing, whereas Unity draws the sphere in the scene view.
		/// </summary>
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
	}

	// Plays for duration seconds of game time (forever when looping); with playOnAwake it starts when first asked.
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool loop, playOnAwake = true;
		bool played, playing;
		float start;

		public void Play() { played = playing = true; start = Time.time; }
		public void Stop() { played = true; playing = false; }

		public bool isPlaying
		{
			get
			{
				if (!played && playOnAwake) Play();
				return playing && (loop || Time.time - start < duration);
			}
		}

		/// <summary>
		/// This reports 1 while playing and 0 otherwise, not the real particle count that Unity
		/// gives.
		/// </summary>
		public int particleCount { get { return isPlaying ? 1 : 0; } }
	}
}
