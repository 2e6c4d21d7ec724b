// Stand-in for the Simple IAP System (SIS) IAPItem: one product's entry in the shop window,
// with its upgrade bar and inventory text.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SIS
{
	public class IAPItem : MonoBehaviour
	{
		public IAPType type;
		/// <summary>Upgrade bar of the item (one bar, 0 to 6 tiers).</summary>
		public EnergyBar[] baraUpgrade;
		/// <summary>Inventory label of the item (one Text).</summary>
		public Text[] inventar;
		/// <summary>True while the shop shows the item as owned.</summary>
		public bool purchased;

		/// <summary>Shows the item as owned (true) or buyable again (false).</summary>
		public void Purchased(bool state)
		{
			purchased = state;
		}
	}
}
