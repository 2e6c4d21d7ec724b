// Stand-in for the Mad Level Manager package (MadLevelProfile): the player's progress per level
// (locked, completed and named booleans such as "star_1"), kept in PlayerPrefs under one key.
// Every level starts locked except the first level of type Level.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevelProfile
	{
		// Stored as "level|property=1;level|property=0;..."
		const string PrefsKey = "MadLevelProfile";
		const string Locked = "locked";
		const string Completed = "completed";

		static Dictionary<string, bool> Read()
		{
			Dictionary<string, bool> values = new Dictionary<string, bool>();
			string stored = PlayerPrefs.GetString(PrefsKey, "");
			foreach (string entry in stored.Split(';', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = entry.LastIndexOf('=');
				values[entry.Substring(0, eq)] = entry.Substring(eq + 1) == "1";
			}
			return values;
		}

		static bool Get(string levelName, string property, bool defaultValue)
		{
			bool value;
			return Read().TryGetValue(levelName + "|" + property, out value) ? value : defaultValue;
		}

		static void Set(string levelName, string property, bool value)
		{
			Dictionary<string, bool> values = Read();
			values[levelName + "|" + property] = value;
			List<string> entries = new List<string>();
			foreach (KeyValuePair<string, bool> pair in values)
			{
				entries.Add(pair.Key + "=" + (pair.Value ? "1" : "0"));
			}
			PlayerPrefs.SetString(PrefsKey, string.Join(";", entries));
		}

		static bool IsFirstLevel(string levelName)
		{
			foreach (MadLevel.Entry e in MadLevel.Levels)
			{
				if (e.type == MadLevel.Type.Level)
				{
					return e.name == levelName;
				}
			}
			return false;
		}

		public static bool IsLevelLocked(string levelName)
		{
			return Get(levelName, Locked, !IsFirstLevel(levelName));
		}

		public static void SetLevelLocked(string levelName, bool locked)
		{
			Set(levelName, Locked, locked);
		}

		public static bool IsLevelCompleted(string levelName)
		{
			return Get(levelName, Completed, false);
		}

		public static void SetLevelCompleted(string levelName, bool completed)
		{
			Set(levelName, Completed, completed);
		}

		public static bool GetLevelBoolean(string levelName, string property)
		{
			return Get(levelName, property, false);
		}

		public static void SetLevelBoolean(string levelName, string property, bool value)
		{
			Set(levelName, property, value);
		}

		// Forgets all progress.
		public static void Reset()
		{
			PlayerPrefs.DeleteKey(PrefsKey);
		}
	}
}
