// Stand-in for the Simple IAP System (SIS) product definitions: the catalogue of products the
// store sells, read from the game data file Resources/catalog.json.
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

namespace SIS
{
	/// <summary>How a product is paid and kept: the *Virtual kinds are paid in garlic ("usturoi"),
	/// the others with real money; non-consumables and subscriptions stay owned once bought.</summary>
	public enum IAPType
	{
		consumable,
		nonConsumable,
		subscription,
		consumableVirtual,
		nonConsumableVirtual
	}

	/// <summary>One product of the catalogue.</summary>
	public class IAPObject
	{
		public string id;
		public IAPType type;
		/// <summary>Selection group: selecting one item of a group alone deselects the others.</summary>
		public string group;
		/// <summary>Price in garlic, for the *Virtual kinds.</summary>
		public int virtualPrice;
		/// <summary>False for items that are only granted by the game (weapons, full upgrade bars).</summary>
		public bool forSale = true;

		public bool isVirtual
		{
			get { return type == IAPType.consumableVirtual || type == IAPType.nonConsumableVirtual; }
		}

		public bool staysOwned
		{
			get { return type == IAPType.nonConsumable || type == IAPType.nonConsumableVirtual || type == IAPType.subscription; }
		}

		static List<IAPObject> catalogue;

		/// <summary>Every product, in the catalogue's order, loaded once from Resources/catalog.json.</summary>
		internal static List<IAPObject> Catalogue
		{
			get
			{
				if (catalogue == null)
				{
					HostLoop.OnReset -= Forget;
					HostLoop.OnReset += Forget;
					catalogue = new List<IAPObject>();
					TextAsset file = Resources.Load<TextAsset>("catalog");
					JSONNode products = JSONNode.Parse(file.text)["products"];
					for (int i = 0; i < products.Count; i++)
					{
						JSONNode p = products[i];
						IAPObject obj = new IAPObject();
						obj.id = p["id"].Value;
						obj.type = (IAPType)Enum.Parse(typeof(IAPType), p["type"].Value);
						obj.group = p["group"].Value;
						if (p["virtualPrice"] != null) obj.virtualPrice = p["virtualPrice"].AsInt;
						if (p["forSale"] != null) obj.forSale = p["forSale"].AsBool;
						catalogue.Add(obj);
					}
				}
				return catalogue;
			}
		}

		static void Forget() { catalogue = null; }

		internal static IAPObject Find(string id)
		{
			foreach (IAPObject obj in Catalogue)
				if (obj.id == id) return obj;
			return null;
		}
	}
}
