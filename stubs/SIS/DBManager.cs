// Stand-in for the Simple IAP System (SIS) DBManager: the player's store database (funds per
// currency, player data, purchased and selected items), kept as one JSON text in PlayerPrefs.
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

namespace SIS
{
	/// <summary>
	/// Static access to the store database. Every call reads the JSON from PlayerPrefs and every
	/// change writes it back, so PlayerPrefs.DeleteAll empties it too. The component only gives
	/// GetInstance() something to find; it sits on the IAPManager object.
	/// </summary>
	public class DBManager : MonoBehaviour
	{
		/// <summary>PlayerPrefs key of the database JSON.</summary>
		public const string prefsKey = "SIS_Database";

		static DBManager instance;

		void Awake()
		{
			if (instance == null) instance = this;
			Init();
		}

		public static DBManager GetInstance() { return instance; }

		/// <summary>Writes the empty database (0 garlic) when PlayerPrefs holds none.</summary>
		public void Init()
		{
			Save(Load());
		}

		/// <summary>Deletes the whole database: funds, player data, purchases and selections.</summary>
		public static void ClearAll()
		{
			PlayerPrefs.DeleteKey(prefsKey);
		}

		// ---- funds ----

		public static int GetFunds(string currency)
		{
			JSONNode value = Load()["Currency"][currency];
			return value == null ? 0 : value.AsInt;
		}

		public static void SetFunds(string currency, int amount)
		{
			JSONNode db = Load();
			db["Currency"][currency] = new JSONData(amount);
			Save(db);
		}

		/// <summary>Adds <paramref name="amount"/> (negative to take) to the funds of the currency.</summary>
		public static void IncreaseFunds(string currency, int amount)
		{
			SetFunds(currency, GetFunds(currency) + amount);
		}

		// ---- player data ----

		/// <summary>The value stored under <paramref name="key"/>; an empty value (AsInt 0) when none is.</summary>
		public static JSONNode GetPlayerData(string key)
		{
			JSONNode value = Load()["Player"][key];
			return value == null ? new JSONData("") : value;
		}

		public static void SetPlayerData(string key, JSONNode value)
		{
			JSONNode db = Load();
			db["Player"][key] = value;
			Save(db);
		}

		/// <summary>Adds <paramref name="amount"/> to the number stored under <paramref name="key"/>.</summary>
		public static void IncrementPlayerData(string key, int amount)
		{
			SetPlayerData(key, new JSONData(GetPlayerData(key).AsInt + amount));
		}

		// ---- purchased ----

		public static bool isPurchased(string id)
		{
			return Load()["Purchased"][id] != null;
		}

		public static void SetToPurchased(string id)
		{
			JSONNode db = Load();
			db["Purchased"][id] = new JSONData(true);
			Save(db);
		}

		// ---- selected ----

		public static bool isSelected(string id)
		{
			return Load()["Selected"][id] != null;
		}

		/// <summary>
		/// Selects the item. With <paramref name="single"/> it deselects first every other item of
		/// its catalogue group.
		/// </summary>
		public static void SetToSelected(string id, bool single)
		{
			JSONNode db = Load();
			JSONClass selected = (JSONClass)db["Selected"];
			IAPObject obj = IAPObject.Find(id);
			if (single && obj != null)
			{
				foreach (string other in new List<string>(selected.Keys))
				{
					IAPObject otherObj = IAPObject.Find(other);
					if (otherObj != null && otherObj.group == obj.group)
						selected.Remove(other);
				}
			}
			selected[id] = new JSONData(true);
			Save(db);
		}

		public static void SetToDeselected(string id)
		{
			JSONNode db = Load();
			db["Selected"].Remove(id);
			Save(db);
		}

		// ---- storage ----

		static JSONNode Load()
		{
			string text = PlayerPrefs.GetString(prefsKey, "");
			JSONNode db = string.IsNullOrEmpty(text) ? new JSONClass() : JSONNode.Parse(text);
			foreach (string part in new string[] { "Currency", "Player", "Purchased", "Selected" })
				if (db[part] == null) db[part] = new JSONClass();
			if (db["Currency"]["usturoi"] == null) db["Currency"]["usturoi"] = new JSONData(0);
			return db;
		}

		static void Save(JSONNode db)
		{
			PlayerPrefs.SetString(prefsKey, db.ToString());
		}
	}
}
