// Stand-in for UnityEngine.Debug: messages go to HostLoop.Logs.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string kind, object message)
		{
			string text = kind + ": " + (message == null ? "Null" : message.ToString());
			lock (HostLoop.Logs)
			{
				HostLoop.Logs.Add(text);
				if (HostLoop.Logs.Count > 1000) HostLoop.Logs.RemoveAt(0);
			}
		}

		public static void Log(object message) { Write("Log", message); }
		public static void LogWarning(object message) { Write("Warning", message); }
		public static void LogWarning(object message, Object context) { Write("Warning", message); }
		public static void LogError(object message) { Write("Error", message); }
		public static void LogError(object message, Object context) { Write("Error", message); }
		public static void LogException(Exception exception) { Write("Exception", exception); }
		/// <summary>
		/// DrawLine does nothing here, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
