// Stand-in for UnityEngine.Input: keys, virtual buttons and axes that the host presses through
// HostLoop (PressKey, PressButton, SetAxis); no device is read.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<string> pressedNext = new HashSet<string>();
		static readonly HashSet<string> down = new HashSet<string>();
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> up = new HashSet<string>();
		static readonly HashSet<string> pressedLast = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static void Press(string name) { pressedNext.Add(name); }

		internal static void BeginFrame()
		{
			HashSet<string> before = new HashSet<string>(held);
			held.Clear();
			held.UnionWith(pressedNext);
			pressedLast.Clear();
			pressedLast.UnionWith(pressedNext);
			pressedNext.Clear();
			down.Clear();
			up.Clear();
			foreach (string k in held) if (!before.Contains(k) || pressedLast.Contains(k)) down.Add(k);
			foreach (string k in before) if (!held.Contains(k)) up.Add(k);
		}

		internal static void Reset()
		{
			pressedNext.Clear(); down.Clear(); held.Clear(); up.Clear();
			pressedLast.Clear(); axes.Clear();
		}

		/// <summary>
		/// Any string is accepted here after trimming and lowercasing; Unity throws an
		/// ArgumentException for a key name it does not know.
		/// </summary>
		internal static string KeyName(string key) { return key.Trim().ToLowerInvariant(); }

		internal static string KeyName(KeyCode key)
		{
			switch (key)
			{
				case KeyCode.Escape: return "escape";
				case KeyCode.Space: return "space";
				case KeyCode.Return: return "return";
				case KeyCode.Backspace: return "backspace";
				case KeyCode.Tab: return "tab";
				case KeyCode.LeftArrow: return "left";
				case KeyCode.RightArrow: return "right";
				case KeyCode.UpArrow: return "up";
				case KeyCode.DownArrow: return "down";
				case KeyCode.LeftShift: return "left shift";
				case KeyCode.RightShift: return "right shift";
				case KeyCode.LeftControl: return "left ctrl";
				case KeyCode.RightControl: return "right ctrl";
			}
			if (key >= KeyCode.Alpha0 && key <= KeyCode.Alpha9) return ((int)(key - KeyCode.Alpha0)).ToString();
			return key.ToString().ToLowerInvariant();
		}

		public static bool GetKey(KeyCode key) { return held.Contains(KeyName(key)); }
		public static bool GetKeyDown(string name) { return down.Contains(KeyName(name)); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(KeyName(key)); }

		public static bool GetButtonDown(string buttonName) { return down.Contains("button:" + buttonName); }
		public static bool GetButtonUp(string buttonName) { return up.Contains("button:" + buttonName); }

		/// <summary>
		/// The value set by SetAxis is returned at once, with no sensitivity or gravity smoothing
		/// as Unity applies to key-driven axes.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }

	}

	public enum KeyCode
	{
		Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha9 = 57,
		Q = 113,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl
	}
}
