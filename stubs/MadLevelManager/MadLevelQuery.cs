// Stand-in for the Mad Level Manager package (MadLevelQuery): a fluent selection of levels from
// the level list (by group and type) that counts over the player's profile.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager
{
	public class MadLevelQuery
	{
		public enum Scope
		{
			Levels
		}

		string group;
		List<MadLevel.Type> types;
		string[] properties = new string[0];

		// Every group.
		public MadLevelQuery ForAll()
		{
			group = null;
			return this;
		}

		public MadLevelQuery ForGroup(string groupName)
		{
			group = groupName;
			return this;
		}

		public MadLevelQuery OfLevelType(params MadLevel.Type[] levelTypes)
		{
			types = new List<MadLevel.Type>(levelTypes);
			return this;
		}

		public MadLevelQuery SelectProperty(params string[] propertyNames)
		{
			properties = propertyNames;
			return this;
		}

		List<string> Selected()
		{
			List<string> names = new List<string>();
			foreach (MadLevel.Entry e in MadLevel.Levels)
			{
				if (group != null && e.group != group)
				{
					continue;
				}
				if (types != null && !types.Contains(e.type))
				{
					continue;
				}
				names.Add(e.name);
			}
			return names;
		}

		// Selected levels that are not locked.
		public int CountUnlocked(Scope scope)
		{
			int count = 0;
			foreach (string name in Selected())
			{
				if (!MadLevelProfile.IsLevelLocked(name))
				{
					count++;
				}
			}
			return count;
		}

		// Selected properties set to true, over the selected levels.
		public int CountEnabled(Scope scope)
		{
			int count = 0;
			foreach (string name in Selected())
			{
				foreach (string property in properties)
				{
					if (MadLevelProfile.GetLevelBoolean(name, property))
					{
						count++;
					}
				}
			}
			return count;
		}
	}
}
