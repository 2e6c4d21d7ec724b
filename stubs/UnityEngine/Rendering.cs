// Stand-in for Unity rendering: cameras, renderers, sprites, textures, materials, animators,
// particles, cloth and gizmos keep state and record requests; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Colour properties by name ("_Color" is <see cref="color"/>); unset ones are clear.</summary>
	public class Material : Object
	{
		public Color color = Color.white;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material() { }
		public Material(Material source) { color = source.color; colors = new Dictionary<string, Color>(source.colors); }

		public void SetColor(string name, Color value) { if (name == "_Color") color = value; else colors[name] = value; }
		public Color GetColor(string name) { Color c; return name == "_Color" ? color : colors.TryGetValue(name, out c) ? c : Color.clear; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	/// <summary>Width only; there is no screen to read pixels from.</summary>
	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
		}

		public void ReadPixels(Rect source, int destX, int destY) { }

		public void Apply() { }
	}

	public sealed class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		Material mat;
		/// The renderer's material (a default one is made on first use, as Unity does).
		public Material material { get { if (mat == null) mat = new Material { name = "Default-Material" }; return mat; } set { mat = value; } }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public sealed class Camera : Behaviour
	{
		/// The first enabled active camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in HostLoop.objects)
				{
					if (go.destroyed || !go.CompareTag("MainCamera") || !go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public float orthographicSize = 5f;

	}

	public sealed class Cloth : Component
	{
		public Vector3 randomAcceleration;
	}

	/// <summary>Animator: records the triggers set (in order) and the bools; the host reads them.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized] public readonly List<string> triggers = new List<string>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
	}

	/// <summary>Particle system: play state and simulated time only.</summary>
	public sealed class ParticleSystem : Component
	{
		bool playing, paused;
		/// Simulated time (set by Simulate).
		public float time;
		public bool isPlaying { get { return playing && !paused; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { playing = true; paused = false; ForChildren(withChildren, p => p.Play(false)); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { playing = false; paused = false; ForChildren(withChildren, p => p.Stop(false)); }

		public void Simulate(float t, bool withChildren, bool restart)
		{
			time = restart ? t : time + t;
			paused = true;
			playing = true;
			ForChildren(withChildren, p => p.Simulate(t, false, restart));
		}

		void ForChildren(bool withChildren, Action<ParticleSystem> a)
		{
			if (!withChildren || gameObject == null) return;
			foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>(true))
				if (p != this) a(p);
		}

	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	/// <summary>Immediate-mode GUI: nothing is drawn.</summary>
	public static class GUI
	{
		public static void Label(Rect position, string text) { }
	}

	public enum FontStyle { Normal, Bold }
}
