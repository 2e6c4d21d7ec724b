// Stand-in for the Simple IAP System (SIS) ShopManager: the shop window of a scene, with one
// IAPItem per catalogue product and a message box.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SIS
{
	public class ShopManager : MonoBehaviour
	{
		/// <summary>Raised with the id of an item the shop selects / deselects.</summary>
		public static event Action<string> itemSelectedEvent;
		public static event Action<string> itemDeselectedEvent;

		/// <summary>Messages the shop has shown, oldest first.</summary>
		public readonly List<string> messages = new List<string>();

		static ShopManager instance;
		readonly Dictionary<string, IAPItem> items = new Dictionary<string, IAPItem>();

		static ShopManager()
		{
			HostLoop.OnReset += ClearStatic;
		}

		static void ClearStatic()
		{
			itemSelectedEvent = null;
			itemDeselectedEvent = null;
			instance = null;
		}

		/// <summary>Builds the items, each a child object with its IAPItem, EnergyBar and Text, shown owned as the database says.</summary>
		void Awake()
		{
			instance = this;
			foreach (IAPObject obj in IAPObject.Catalogue)
			{
				GameObject go = new GameObject(obj.id);
				go.transform.SetParent(transform, false);
				IAPItem item = go.AddComponent<IAPItem>();
				item.type = obj.type;
				EnergyBar bar = go.AddComponent<EnergyBar>();
				bar.valueMin = 0;
				bar.valueMax = 6;
				bar.valueCurrent = 0; // empty until the game shows the stored level
				item.baraUpgrade = new EnergyBar[] { bar };
				item.inventar = new Text[] { go.AddComponent<Text>() };
				item.Purchased(obj.staysOwned && DBManager.isPurchased(obj.id));
				items[obj.id] = item;
			}
		}

		public static ShopManager GetInstance() { return instance; }

		/// <summary>The shop's item for <paramref name="id"/>; null when no shop is open or the id is unknown.</summary>
		public static IAPItem GetIAPItem(string id)
		{
			if (instance == null) return null;
			IAPItem item;
			instance.items.TryGetValue(id, out item);
			return item;
		}

		/// <summary>Shows a message in the shop window; with no shop open it is only logged.</summary>
		public static void ShowMessage(string text)
		{
			if (instance == null)
			{
				Debug.Log("ShopManager (no shop open): " + text);
				return;
			}
			instance.messages.Add(text);
		}
	}
}
