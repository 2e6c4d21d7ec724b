// Stand-in for UnityEngine.Application, SceneManagement, Resources, TextAsset, Screen and
// Handheld: level loads go through HostLoop (at the end of the frame), requests are recorded.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Application
	{
		/// Requests a level load; it happens at the end of the current frame.
		public static void LoadLevel(string name) { HostLoop.RequestLevel(name); }
		public static void LoadLevel(int index) { HostLoop.RequestLevel(SceneManager.NameOf(index)); }

		/// Build index of the loaded level: its place among the scenes registered or loaded so far.
		public static int loadedLevel { get { return HostLoop.sceneOrder.IndexOf(HostLoop.loadedLevelName); } }
		public static string loadedLevelName { get { return HostLoop.loadedLevelName; } }

		public static string version { get { return "1.0"; } }
		public static SystemLanguage systemLanguage { get { return HostLoop.SystemLanguage; } }

		public static void OpenURL(string url) { HostLoop.OpenedUrls.Add(url); }
		public static void Quit() { HostLoop.QuitRequested = true; }
		public static void CaptureScreenshot(string filename) { HostLoop.Screenshots.Add(filename); }
		public static void CaptureScreenshot(string filename, int superSize) { HostLoop.Screenshots.Add(filename); }
	}


	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
		Hungarian = 18
	}

	/// <summary>Text file shipped with the game, loaded by Resources.Load.</summary>
	public class TextAsset : Object
	{
		string content;
		byte[] data;
		public TextAsset() { content = ""; data = new byte[0]; }
		public TextAsset(string text) { content = text ?? ""; data = System.Text.Encoding.UTF8.GetBytes(content); }
		internal TextAsset(string text, byte[] bytes) { content = text; data = bytes; }
		public string text { get { return content; } }
		public byte[] bytes { get { return data; } }
		public override string ToString() { return content; }
	}

	/// <summary>Loads from AppContext.BaseDirectory/Resources: TextAssets from files (any extension);
	/// other asset types are not shipped and load as null.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
			string file = FindFile(path);
			if (file == null) return null;
			byte[] bytes = File.ReadAllBytes(file);
			TextAsset asset = new TextAsset(File.ReadAllText(file), bytes);
			asset.name = Path.GetFileNameWithoutExtension(file);
			return asset;
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('\\', '/'));
			string dir = Path.GetDirectoryName(full);
			string stem = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir))
				if (Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".meta")) return f;
			return null;
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	/// <summary>The phone: vibration and full-screen movies are recorded in HostLoop.</summary>
	public static class Handheld
	{
		public static void Vibrate() { HostLoop.Vibrations++; }
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { HostLoop.Movies.Add(path); return true; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal string sceneName;
		public string name { get { return sceneName; } }
		public int buildIndex { get { return HostLoop.sceneOrder.IndexOf(sceneName); } }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { sceneName = HostLoop.loadedLevelName }; }
		public static void LoadScene(string sceneName) { HostLoop.RequestLevel(sceneName); }
		public static void LoadScene(int sceneBuildIndex) { HostLoop.RequestLevel(NameOf(sceneBuildIndex)); }

		internal static string NameOf(int index)
		{
			if (index < 0 || index >= HostLoop.sceneOrder.Count)
				throw new ArgumentException("Scene with build index " + index + " is not known to the host.");
			return HostLoop.sceneOrder[index];
		}
	}
}
