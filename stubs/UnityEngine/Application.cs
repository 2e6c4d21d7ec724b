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
	}


	public enum SystemLanguage
	{
		English = 10, French = 14, Romanian = 29
	}

	/// <summary>Text file shipped with the game, loaded by Resources.Load.</summary>
	public class TextAsset : Object
	{
		string content;
		internal TextAsset(string text) { content = text; }
		public string text { get { return content; } }
		public override string ToString() { return content; }
	}

	/// <summary>Loads from AppContext.BaseDirectory/Resources: TextAssets from files (any extension);
	/// other asset types are not shipped and load as null.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
			string file = FindFile(path);
			if (file == null) return null;
			TextAsset asset = new TextAsset(File.ReadAllText(file));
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

	public enum FullScreenMovieControlMode { CancelOnInput = 2 }

	/// <summary>The phone: full-screen movies are recorded in HostLoop.</summary>
	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { HostLoop.Movies.Add(path); return true; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static string NameOf(int index)
		{
			if (index < 0 || index >= HostLoop.sceneOrder.Count)
				throw new ArgumentException("Scene with build index " + index + " is not known to the host.");
			return HostLoop.sceneOrder[index];
		}
	}
}
