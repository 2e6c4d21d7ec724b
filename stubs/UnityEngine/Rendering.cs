// Stand-in for Unity rendering: cameras, renderers, sprites, textures, materials, animators,
// particles, cloth, gizmos and GUI labels keep state and record requests; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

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
		public int height { get; protected set; }
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }

	/// <summary>Pixels in memory; ReadPixels reads the (black) screen; EncodeToPNG makes a real PNG.</summary>
	public sealed class Texture2D : Texture
	{
		Color32[] pixels;
		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			pixels = new Color32[Math.Max(0, width * height)];
		}

		public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, false); }

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			Color32 black = new Color32(0, 0, 0, 255);
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
				{
					int px = destX + x, py = destY + y;
					if (px < width && py < height) pixels[py * width + px] = black;
				}
		}

		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color32 c = pixels[y * width + x];
					raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a);
				}
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			PutInt(ihdr, 0, width); PutInt(ihdr, 4, height);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void PutInt(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4];
			PutInt(len, 0, data.Length);
			s.Write(len, 0, 4);
			byte[] head = System.Text.Encoding.ASCII.GetBytes(type);
			s.Write(head, 0, 4);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in head) crc = Crc(crc, b);
			foreach (byte b in data) crc = Crc(crc, b);
			PutInt(len, 0, (int)(crc ^ 0xFFFFFFFF));
			s.Write(len, 0, 4);
		}

		static uint Crc(uint crc, byte b)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			return crc;
		}
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; set; }
	}

	public class Renderer : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		Material mat;
		/// The renderer's material (a default one is made on first use, as Unity does).
		public Material material { get { if (mat == null) mat = new Material { name = "Default-Material" }; return mat; } set { mat = value; } }
		public int sortingOrder;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX, flipY;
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
		public bool orthographic = true;
		public Color backgroundColor = Color.black;

	}

	public sealed class Cloth : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		public Vector3 externalAcceleration;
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
		public bool isPaused { get { return paused; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { playing = true; paused = false; ForChildren(withChildren, p => p.Play(false)); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { playing = false; paused = false; ForChildren(withChildren, p => p.Stop(false)); }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { paused = true; ForChildren(withChildren, p => p.Pause(false)); }

		public void Simulate(float t) { Simulate(t, true, true); }
		public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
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

	/// <summary>Immediate-mode GUI: texts drawn with GUI.Label by OnGUI in the last frame are in <see cref="labels"/>.</summary>
	public static class GUI
	{
		public static readonly List<string> labels = new List<string>();
		public static void Label(Rect position, string text) { labels.Add(text); }
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}
