// Stand-in for UnityEngine.Input: keys, virtual buttons and axes that the host presses through
// HostLoop (PressKey, PressButton, HoldButton, SetAxis); no device is read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<string> pressedNext = new HashSet<string>();
		static readonly Dictionary<string, bool> holdNext = new Dictionary<string, bool>();
		static readonly HashSet<string> down = new HashSet<string>();
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> up = new HashSet<string>();
		static readonly HashSet<string> heldByHost = new HashSet<string>();
		static readonly HashSet<string> pressedLast = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static void Press(string name) { pressedNext.Add(name); }
		internal static void Hold(string name, bool value) { holdNext[name] = value; }

		internal static void BeginFrame()
		{
			HashSet<string> before = new HashSet<string>(held);
			foreach (KeyValuePair<string, bool> kv in holdNext)
			{
				if (kv.Value) heldByHost.Add(kv.Key);
				else heldByHost.Remove(kv.Key);
			}
			holdNext.Clear();
			held.Clear();
			held.UnionWith(heldByHost);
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
			pressedNext.Clear(); holdNext.Clear(); down.Clear(); held.Clear(); up.Clear();
			heldByHost.Clear(); pressedLast.Clear(); axes.Clear();
		}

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

		public static bool GetKey(string name) { return held.Contains(KeyName(name)); }
		public static bool GetKey(KeyCode key) { return held.Contains(KeyName(key)); }
		public static bool GetKeyDown(string name) { return down.Contains(KeyName(name)); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(KeyName(key)); }
		public static bool GetKeyUp(string name) { return up.Contains(KeyName(name)); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(KeyName(key)); }

		public static bool GetButton(string buttonName) { return held.Contains("button:" + buttonName); }
		public static bool GetButtonDown(string buttonName) { return down.Contains("button:" + buttonName); }
		public static bool GetButtonUp(string buttonName) { return up.Contains("button:" + buttonName); }

		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static float GetAxisRaw(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? Math.Sign(v) : 0f; }

	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt
	}
}
