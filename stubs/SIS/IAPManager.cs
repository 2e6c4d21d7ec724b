// Stand-in for the Simple IAP System (SIS) IAPManager: the store. Products priced in garlic are
// paid from the DBManager funds; real-money billing is not here, so such a purchase is answered
// unpaid, unless a test itself calls SimulatePaidPurchase.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SIS
{
	/// <summary>
	/// The store object, kept across scenes (one instance; a later copy destroys itself). It holds
	/// the DBManager and the game's IAPListener, whose Init it calls once at Start, as the store
	/// plug-in does.
	/// </summary>
	public class IAPManager : MonoBehaviour
	{
		/// <summary>When true the listener logs purchases and selections.</summary>
		public static bool isDebug;

		/// <summary>Raised with an error text when the store cannot load its products.</summary>
		public static event Action<string> inventoryRequestFailedEvent;
		/// <summary>Raised with the product id of a completed purchase.</summary>
		public static event Action<string> purchaseSucceededEvent;
		/// <summary>Raised with an error text for the player when a purchase is refused.</summary>
		public static event Action<string> purchaseFailedEvent;

		static IAPManager instance;

		static IAPManager()
		{
			HostLoop.OnReset += ClearStatic;
		}

		static void ClearStatic()
		{
			isDebug = false;
			inventoryRequestFailedEvent = null;
			purchaseSucceededEvent = null;
			purchaseFailedEvent = null;
			instance = null;
		}

		void Awake()
		{
			if (instance != null && instance != this)
			{
				Destroy(gameObject);
				return;
			}
			instance = this;
			DontDestroyOnLoad(gameObject);
			if (GetComponent<DBManager>() == null)
				gameObject.AddComponent<DBManager>();
		}

		void Start()
		{
			if (instance != this) return;
			// The listener is a game script (SIS.IAPListener in src), so it is found by name.
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
				if (behaviour.GetType().FullName == "SIS.IAPListener")
					behaviour.GetType().GetMethod("Init").Invoke(behaviour, null);
		}

		/// <summary>The catalogue entry of <paramref name="id"/>, or null.</summary>
		public static IAPObject GetIAPObject(string id)
		{
			return IAPObject.Find(id);
		}

		/// <summary>
		/// Buys a product. Priced in garlic: takes the price from the funds and raises
		/// purchaseSucceededEvent, or raises purchaseFailedEvent when the funds are short. Paid with
		/// real money: the store answers unpaid (purchaseFailedEvent) one frame later.
		/// </summary>
		public static void PurchaseProduct(string id)
		{
			IAPObject obj = GetIAPObject(id);
			if (obj == null)
			{
				Fail("Product not found: " + id);
				return;
			}
			if (!obj.forSale)
			{
				Fail("This item is not for sale.");
				return;
			}
			if (obj.isVirtual)
			{
				int funds = DBManager.GetFunds("usturoi");
				if (funds < obj.virtualPrice)
				{
					Fail("Insufficient funds: " + obj.virtualPrice + " needed, " + funds + " available.");
					return;
				}
				DBManager.SetFunds("usturoi", funds - obj.virtualPrice);
				Succeed(id);
				return;
			}
			HostLoop.Later(() => Fail("Payment not completed."));
		}

		/// <summary>
		/// For tests only: the billing service reports that the player paid for <paramref name="id"/>.
		/// Nothing in the game or the stand-ins calls it.
		/// </summary>
		public static void SimulatePaidPurchase(string id)
		{
			Succeed(id);
		}

		static void Succeed(string id)
		{
			IAPObject obj = GetIAPObject(id);
			if (obj != null && obj.staysOwned)
				DBManager.SetToPurchased(id);
			if (isDebug) Debug.Log("IAPManager: purchased " + id);
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(id);
		}

		static void Fail(string error)
		{
			if (isDebug) Debug.Log("IAPManager: purchase failed, " + error);
			if (purchaseFailedEvent != null) purchaseFailedEvent(error);
		}
	}
}
