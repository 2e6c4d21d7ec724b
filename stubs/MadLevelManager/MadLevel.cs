// Stand-in for the Mad Level Manager package (MadLevel): the level list read from Resources
// ("MadLevelConfiguration", a JSON array of {name, type, group} in play order), the current level
// and group, and loading by name, next or again through Application.LoadLevel.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public enum Type
		{
			Level,
			Other
		}

		internal class Entry
		{
			public string name;
			public Type type;
			public string group;
		}

		static List<Entry> levels;

		static MadLevel()
		{
			HostLoop.OnReset += Forget;
		}

		static void Forget()
		{
			levels = null;
		}

		internal static List<Entry> Levels
		{
			get
			{
				if (levels == null)
				{
					levels = new List<Entry>();
					TextAsset file = Resources.Load<TextAsset>("MadLevelConfiguration");
					using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(file.text))
					{
						foreach (System.Text.Json.JsonElement e in doc.RootElement.EnumerateArray())
						{
							Entry entry = new Entry();
							entry.name = e.GetProperty("name").GetString();
							entry.type = (Type)Enum.Parse(typeof(Type), e.GetProperty("type").GetString());
							entry.group = e.GetProperty("group").GetString();
							levels.Add(entry);
						}
					}
				}
				return levels;
			}
		}

		internal static Entry Find(string levelName)
		{
			foreach (Entry e in Levels)
			{
				if (e.name == levelName)
				{
					return e;
				}
			}
			return null;
		}

		// The level last loaded.
		public static string currentLevelName
		{
			get { return Application.loadedLevelName; }
		}

		// The group of the current level; empty when the level is not in the list.
		public static string currentGroupName
		{
			get
			{
				Entry e = Find(currentLevelName);
				return e != null ? e.group : string.Empty;
			}
		}

		public static void LoadLevelByName(string levelName)
		{
			if (Find(levelName) == null)
			{
				Debug.LogError("MadLevel: no level named " + levelName);
				return;
			}
			Application.LoadLevel(levelName);
		}

		// Loads the level that follows the current one in the list.
		public static void LoadNext()
		{
			List<Entry> list = Levels;
			int index = list.IndexOf(Find(currentLevelName));
			if (index < 0 || index + 1 >= list.Count)
			{
				Debug.LogError("MadLevel: no level after " + currentLevelName);
				return;
			}
			Application.LoadLevel(list[index + 1].name);
		}

		public static void ReloadCurrent()
		{
			Application.LoadLevel(currentLevelName);
		}
	}
}
