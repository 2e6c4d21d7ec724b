/*
 * Grants in-game rewards when a store purchase succeeds, and passes store errors to the shop's
 * message display. Init subscribes the handlers to static events on IAPManager and ShopManager.
 * After that, HandleSuccessfulPurchase receives each bought product id and first updates the
 * matching shop item's purchased state. It then switches on the id to add currency, ammunition,
 * revives, ability levels or a character through DBManager, and for many ids it adds a fixed
 * amount to the PlayerPrefs counter "UsturoiCheltuit". Every step that touches the shop UI first
 * checks that a ShopManager instance exists, so rewards are still stored when no shop is shown,
 * but their messages are then dropped.
 */
using UnityEngine;

namespace SIS {
  /// <summary>
  /// A MonoBehaviour, so it must sit on a scene object; that is also what lets the like_fb case use
  /// Invoke to run LikePeFBFalse after a delay.
  /// </summary>
  public class IAPListener : MonoBehaviour {
		/// <summary>
		/// These seven level fields are the base values added to when an ability tier is bought.
		/// None is assigned in this class, and Unity does not serialize private fields without an
		/// attribute, so each stays 0 and every purchase writes the tier's own offset as the stored
		/// level.
		/// </summary>
		private int viataLvl;
		private int magnetLvl;
		private int scutLvl;
		private int dublajLvl;
		private int fantomaLvl;
		private int vampirismLvl;
		private int luminasfLvl;
		/// <summary>
		/// Prefix put in front of the stored character id. It is never assigned here, so it stays
		/// null, and C# string concatenation treats null as empty: skin + "kate" gives "kate".
		/// </summary>
		private string skin;


		

		/// <summary>
		/// Hooks this object into the static purchase and shop events. It must run before any
		/// purchase for rewards to be granted. Each call adds another subscription, so two calls
		/// would run every handler twice per event and grant rewards twice.
		/// </summary>
		public void Init() {
			// listen for any failed purchases
			IAPManager.inventoryRequestFailedEvent += HandleFailedInventory;
			// Successful purchases are the only path to the reward switch below; failed purchases
			// and failed inventory requests only show their error text.
			IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
			IAPManager.purchaseFailedEvent += HandleFailedPurchase;
			// The select and deselect handlers only log, and only in debug mode.
			ShopManager.itemSelectedEvent += HandleSelectedItem;
			ShopManager.itemDeselectedEvent += HandleDeselectedItem;
		}
		
		/// <summary>
		/// Called with the product id of each successful purchase. It does its work in three
		/// stages. First it marks non-consumable-style shop items as purchased. Then it reads the
		/// six ammunition counts. Last it applies the reward for the id, writing to DBManager
		/// player data and to PlayerPrefs. Ids that match no case get only the first stage.
		/// </summary>
		public void HandleSuccessfulPurchase(string id) {
			if (IAPManager.isDebug)
				Debug.Log("HandleSuccessfulPurchase: " + id);
			IAPObject IAP = IAPManager.GetIAPObject(id);
			IAPItem item = null;
			
			// The shop item is looked up only when a shop instance exists. Otherwise item stays
			// null and the purchased-state update is skipped, while the reward below is still
			// applied.
			if (ShopManager.GetInstance())
				item = ShopManager.GetIAPItem(id);
			
			if (item != null) {
				// Only these three item types are marked purchased on the shop item. Any other
				// type is left as it was by this step.
				if (item.type == IAPType.nonConsumable ||
				    item.type == IAPType.nonConsumableVirtual ||
				    item.type == IAPType.subscription)
					item.Purchased(true);
			}
			
			// All six ammunition counts are read once, before the switch. The bundle and
			// projectile cases add to these snapshots and write the sum back. For example, a
			// stored np_usturoi of 20 becomes 170 after pachet_bronz.
			int np_usturoi = DBManager.GetPlayerData("np_usturoi").AsInt;
			int np_esenta = DBManager.GetPlayerData("np_esenta").AsInt;
			int np_taruse = DBManager.GetPlayerData("np_taruse").AsInt;
			int np_argint = DBManager.GetPlayerData("np_argint").AsInt;
			int np_foc = DBManager.GetPlayerData("np_foc").AsInt;
			int np_apa = DBManager.GetPlayerData("np_apa").AsInt;
			
			// The id selects one case. Most cases write DBManager data and some also show a
			// message. An id with no case does nothing more here.
			switch(id) {
			// The currency packs add a fixed amount of "usturoi" through IncreaseFunds. The
			// message text holds the amount as a literal string with a dot as the thousands
			// separator, so changing an amount means changing both the number and its string.
			case "kgusturoi":
				DBManager.IncreaseFunds("usturoi", 10000);
				ShowMessage("10.000 " + SufletJoc.copie.textUsturoiPrimit);
				break;
			case "cos_usturoi":
				DBManager.IncreaseFunds("usturoi", 30000);
				ShowMessage("30.000 " + SufletJoc.copie.textUsturoiPrimit);
				break;
			case "sac_usturoi":
				DBManager.IncreaseFunds("usturoi", 60000);
				ShowMessage("60.000 " + SufletJoc.copie.textUsturoiPrimit);
				break;
			case "caruta_usturoi":
				DBManager.IncreaseFunds("usturoi", 99999);
				ShowMessage("99.999 " + SufletJoc.copie.textUsturoiPrimit);
				break;
			// IncrementPlayerData adds 20 to the stored revive count; for example 3 becomes 23.
			case "invieri":
				DBManager.IncrementPlayerData("invieri", 20);
				ShowMessage("20 " + SufletJoc.copie.textInvieriPrimite);
				break;
				
			// The bronze bundle adds 150 to each of the six ammunition counts and 10000 usturoi,
			// then unlocks the michael character.
			case "pachet_bronz":
				DBManager.SetPlayerData("np_usturoi", new SimpleJSON.JSONData(np_usturoi+150));
				DBManager.SetPlayerData("np_esenta", new SimpleJSON.JSONData(np_esenta+150));
				DBManager.SetPlayerData("np_taruse", new SimpleJSON.JSONData(np_taruse+150));
				DBManager.SetPlayerData("np_argint", new SimpleJSON.JSONData(np_argint+150));
				DBManager.SetPlayerData("np_foc", new SimpleJSON.JSONData(np_foc+150));
				DBManager.SetPlayerData("np_apa", new SimpleJSON.JSONData(np_apa+150));
				DBManager.IncreaseFunds("usturoi", 10000);
				// The character id goes to "caracter" as the active character. With skin null the
				// value stored is just "michael".
				DBManager.SetPlayerData("caracter", new SimpleJSON.JSONData(skin+"michael"));
				DBManager.SetToPurchased("michael");
				DBManager.SetToSelected("michael", true);
				// The bundle also unlocks a character. It is marked as purchased in storage and in
				// the shop UI (when a shop is open), and selected, because buying the bundle never goes through the
				// "michael" case below, which handles only selection.
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("michael").Purchased(true);
				ShowMessage(SufletJoc.copie.textPachetTurist + " " + SufletJoc.copie.textPachetePrimite);
				break;
			// The silver bundle follows the bronze pattern with larger amounts: 300 of each
			// ammunition type, 30000 usturoi and the kate character. Kate is also marked purchased
			// in storage and in the shop UI.
			case "pachet_silver":
				DBManager.SetPlayerData("np_usturoi", new SimpleJSON.JSONData(np_usturoi+300));
				DBManager.SetPlayerData("np_esenta", new SimpleJSON.JSONData(np_esenta+300));
				DBManager.SetPlayerData("np_taruse", new SimpleJSON.JSONData(np_taruse+300));
				DBManager.SetPlayerData("np_argint", new SimpleJSON.JSONData(np_argint+300));
				DBManager.SetPlayerData("np_foc", new SimpleJSON.JSONData(np_foc+300));
				DBManager.SetPlayerData("np_apa", new SimpleJSON.JSONData(np_apa+300));
				DBManager.IncreaseFunds("usturoi", 30000);
				DBManager.SetPlayerData("caracter", new SimpleJSON.JSONData(skin+"kate"));
				DBManager.SetToPurchased("kate");
				DBManager.SetToSelected("kate", true);
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("kate").Purchased(true);
				ShowMessage(SufletJoc.copie.textPachetExplorator + " " + SufletJoc.copie.textPachetePrimite);
				break;
			// The restore id only shows a confirmation message; it changes no stored data.
			case "restore":
				ShowMessage(SufletJoc.copie.textInapoiereAchizitii);
				break;
				
			// Each life tier id sets viataLvl to a fixed level, adds 50 to "eviata" and adds a
			// tier-specific amount to the UsturoiCheltuit counter. The amounts are 350, 720, 1120,
			// 1470, 1820 and 2170 for the base tier through _n5.
			case "viata":
				// With a shop open, the first upgrade bar of the shared "viata" shop item advances
				// by one step whatever tier was bought; every tier id updates this same bar, not a
				// bar of its own.
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("viata").baraUpgrade[0].value++;
				// Since viataLvl stays 0, the base tier stores level 1. Tiers _n1 to _n5 store 2
				// to 6 in the same way.
				DBManager.SetPlayerData("viataLvl", new SimpleJSON.JSONData(viataLvl+1));
				int playerViataValue = DBManager.GetPlayerData("eviata").AsInt;
				// Life grows by 50 per tier; the other abilities below grow their stored value by
				// 1 per tier.
				DBManager.IncrementPlayerData("eviata", 50);
				// PlayerPrefs.GetInt returns the default 0 when the key is absent, so the running
				// total starts at 0. A first purchase here stores 350, and a later viata_n3 on a
				// stored 1000 gives 2470.
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 350);
				break;
			case "viata_n1":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("viata").baraUpgrade[0].value++;
				DBManager.SetPlayerData("viataLvl", new SimpleJSON.JSONData(viataLvl+2));
				playerViataValue = DBManager.GetPlayerData("eviata").AsInt;
				DBManager.IncrementPlayerData("eviata", 50);
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 720);
				break;
			case "viata_n2":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("viata").baraUpgrade[0].value++;
				DBManager.SetPlayerData("viataLvl", new SimpleJSON.JSONData(viataLvl+3));
				playerViataValue = DBManager.GetPlayerData("eviata").AsInt;
				DBManager.IncrementPlayerData("eviata", 50);
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 1120);
				break;
			case "viata_n3":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("viata").baraUpgrade[0].value++;
				DBManager.SetPlayerData("viataLvl", new SimpleJSON.JSONData(viataLvl+4));
				playerViataValue = DBManager.GetPlayerData("eviata").AsInt;
				DBManager.IncrementPlayerData("eviata", 50);
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 1470);
				break;
			case "viata_n4":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("viata").baraUpgrade[0].value++;
				DBManager.SetPlayerData("viataLvl", new SimpleJSON.JSONData(viataLvl+5));
				playerViataValue = DBManager.GetPlayerData("eviata").AsInt;
				DBManager.IncrementPlayerData("eviata", 50);
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 1820);
				break;
			// In each ability, only the _n5 tier also marks the matching _n6 item as purchased, in
			// storage and, when a shop exists, in the shop UI. That marking happens before the bar
			// and level updates.
			case "viata_n5":
				DBManager.SetToPurchased("viata_n6");
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("viata_n6").Purchased(true);
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("viata").baraUpgrade[0].value++;
				DBManager.SetPlayerData("viataLvl", new SimpleJSON.JSONData(viataLvl+6));
				playerViataValue = DBManager.GetPlayerData("viata").AsInt;
				DBManager.IncrementPlayerData("eviata", 50);
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 2170);
				break;
			
			// The shield tiers follow the life pattern, but "escut" rises by exactly 1 per
			// purchase. The UsturoiCheltuit amounts are 140, 245, 350, 455, 560 and 700.
			case "scut":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("scut").baraUpgrade[0].value++;
				DBManager.SetPlayerData("scutLvl", new SimpleJSON.JSONData(scutLvl+1));
				int playerScutValue = DBManager.GetPlayerData("escut").AsInt;
				// This is a read-then-write, so the stored value rises by one: an escut of 3
				// becomes 4.
				DBManager.SetPlayerData("escut", new SimpleJSON.JSONData(playerScutValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 140);
				break;
			case "scut_n1":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("scut").baraUpgrade[0].value++;
				DBManager.SetPlayerData("scutLvl", new SimpleJSON.JSONData(scutLvl+2));
				playerScutValue = DBManager.GetPlayerData("escut").AsInt;
				DBManager.SetPlayerData("escut", new SimpleJSON.JSONData(playerScutValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 245);
				break;
			case "scut_n2":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("scut").baraUpgrade[0].value++;
				DBManager.SetPlayerData("scutLvl", new SimpleJSON.JSONData(scutLvl+3));
				playerScutValue = DBManager.GetPlayerData("escut").AsInt;
				DBManager.SetPlayerData("escut", new SimpleJSON.JSONData(playerScutValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 350);
				break;
			case "scut_n3":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("scut").baraUpgrade[0].value++;
				DBManager.SetPlayerData("scutLvl", new SimpleJSON.JSONData(scutLvl+4));
				playerScutValue = DBManager.GetPlayerData("escut").AsInt;
				DBManager.SetPlayerData("escut", new SimpleJSON.JSONData(playerScutValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 455);
				break;
			case "scut_n4":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("scut").baraUpgrade[0].value++;
				DBManager.SetPlayerData("scutLvl", new SimpleJSON.JSONData(scutLvl+5));
				playerScutValue = DBManager.GetPlayerData("escut").AsInt;
				DBManager.SetPlayerData("escut", new SimpleJSON.JSONData(playerScutValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 560);
				break;
			case "scut_n5":
				DBManager.SetToPurchased("scut_n6");
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("scut_n6").Purchased(true);
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("scut").baraUpgrade[0].value++;
				DBManager.SetPlayerData("scutLvl", new SimpleJSON.JSONData(scutLvl+6));
				playerScutValue = DBManager.GetPlayerData("escut").AsInt;
				DBManager.SetPlayerData("escut", new SimpleJSON.JSONData(playerScutValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 700);
				DBManager.SetToPurchased("scut_n6");
				break;
				
			// The magnet tiers use the same shape and the same amounts as the shield tiers:
			// magnetLvl gets the tier's fixed level and "emagnet" rises by 1.
			case "magnet":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("magnet").baraUpgrade[0].value++;
				DBManager.SetPlayerData("magnetLvl", new SimpleJSON.JSONData(magnetLvl+1));
				int playerMagnetValue = DBManager.GetPlayerData("emagnet").AsInt;
				DBManager.SetPlayerData("emagnet", new SimpleJSON.JSONData(playerMagnetValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 140);
				break;
			case "magnet_n1":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("magnet").baraUpgrade[0].value++;
				DBManager.SetPlayerData("magnetLvl", new SimpleJSON.JSONData(magnetLvl+2));
				playerMagnetValue = DBManager.GetPlayerData("emagnet").AsInt;
				DBManager.SetPlayerData("emagnet", new SimpleJSON.JSONData(playerMagnetValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 245);
				break;
			case "magnet_n2":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("magnet").baraUpgrade[0].value++;
				DBManager.SetPlayerData("magnetLvl", new SimpleJSON.JSONData(magnetLvl+3));
				playerMagnetValue = DBManager.GetPlayerData("emagnet").AsInt;
				DBManager.SetPlayerData("emagnet", new SimpleJSON.JSONData(playerMagnetValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 350);
				break;
			case "magnet_n3":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("magnet").baraUpgrade[0].value++;
				DBManager.SetPlayerData("magnetLvl", new SimpleJSON.JSONData(magnetLvl+4));
				playerMagnetValue = DBManager.GetPlayerData("emagnet").AsInt;
				DBManager.SetPlayerData("emagnet", new SimpleJSON.JSONData(playerMagnetValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 455);
				break;
			case "magnet_n4":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("magnet").baraUpgrade[0].value++;
				DBManager.SetPlayerData("magnetLvl", new SimpleJSON.JSONData(magnetLvl+5));
				playerMagnetValue = DBManager.GetPlayerData("emagnet").AsInt;
				DBManager.SetPlayerData("emagnet", new SimpleJSON.JSONData(playerMagnetValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 560);
				break;
			case "magnet_n5":
				DBManager.SetToPurchased("magnet_n6");
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("magnet_n6").Purchased(true);
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("magnet").baraUpgrade[0].value++;
				DBManager.SetPlayerData("magnetLvl", new SimpleJSON.JSONData(magnetLvl+6));
				playerMagnetValue = DBManager.GetPlayerData("emagnet").AsInt;
				DBManager.SetPlayerData("emagnet", new SimpleJSON.JSONData(playerMagnetValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 700);
				break;
			// The dublaj tiers set dublajLvl and add 1 to "edublaj". Their amounts match the life
			// tiers except _n1, which adds 770 instead of 720.
			case "dublaj":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("dublaj").baraUpgrade[0].value++;
				DBManager.SetPlayerData("dublajLvl", new SimpleJSON.JSONData(dublajLvl+1));
				int playerDublajValue = DBManager.GetPlayerData("edublaj").AsInt;
				DBManager.SetPlayerData("edublaj", new SimpleJSON.JSONData(playerDublajValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 350);
				break;
			case "dublaj_n1":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("dublaj").baraUpgrade[0].value++;
				DBManager.SetPlayerData("dublajLvl", new SimpleJSON.JSONData(dublajLvl+2));
				playerDublajValue = DBManager.GetPlayerData("edublaj").AsInt;
				DBManager.SetPlayerData("edublaj", new SimpleJSON.JSONData(playerDublajValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 770);
				break;
			case "dublaj_n2":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("dublaj").baraUpgrade[0].value++;
				DBManager.SetPlayerData("dublajLvl", new SimpleJSON.JSONData(dublajLvl+3));
				playerDublajValue = DBManager.GetPlayerData("edublaj").AsInt;
				DBManager.SetPlayerData("edublaj", new SimpleJSON.JSONData(playerDublajValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 1120);
				break;
			case "dublaj_n3":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("dublaj").baraUpgrade[0].value++;
				DBManager.SetPlayerData("dublajLvl", new SimpleJSON.JSONData(dublajLvl+4));
				playerDublajValue = DBManager.GetPlayerData("edublaj").AsInt;
				DBManager.SetPlayerData("edublaj", new SimpleJSON.JSONData(playerDublajValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 1470);
				break;
			case "dublaj_n4":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("dublaj").baraUpgrade[0].value++;
				DBManager.SetPlayerData("dublajLvl", new SimpleJSON.JSONData(dublajLvl+5));
				playerDublajValue = DBManager.GetPlayerData("edublaj").AsInt;
				DBManager.SetPlayerData("edublaj", new SimpleJSON.JSONData(playerDublajValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 1820);
				break;
			case "dublaj_n5":
				DBManager.SetToPurchased("dublaj_n6");
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("dublaj_n6").Purchased(true);
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("dublaj").baraUpgrade[0].value++;
				DBManager.SetPlayerData("dublajLvl", new SimpleJSON.JSONData(dublajLvl+6));
				playerDublajValue = DBManager.GetPlayerData("edublaj").AsInt;
				DBManager.SetPlayerData("edublaj", new SimpleJSON.JSONData(playerDublajValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 2170);
				break;
				
			// The fantoma tiers mirror the shield tiers, using fantomaLvl, "efantoma" and the 140
			// to 700 cost steps.
			case "fantoma":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("fantoma").baraUpgrade[0].value++;
				DBManager.SetPlayerData("fantomaLvl", new SimpleJSON.JSONData(fantomaLvl+1));
				int playerFantomaValue = DBManager.GetPlayerData("efantoma").AsInt;
				DBManager.SetPlayerData("efantoma", new SimpleJSON.JSONData(playerFantomaValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 140);
				break;
			case "fantoma_n1":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("fantoma").baraUpgrade[0].value++;
				DBManager.SetPlayerData("fantomaLvl", new SimpleJSON.JSONData(fantomaLvl+2));
				playerFantomaValue = DBManager.GetPlayerData("efantoma").AsInt;
				DBManager.SetPlayerData("efantoma", new SimpleJSON.JSONData(playerFantomaValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 245);
				break;
			case "fantoma_n2":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("fantoma").baraUpgrade[0].value++;
				DBManager.SetPlayerData("fantomaLvl", new SimpleJSON.JSONData(fantomaLvl+3));
				playerFantomaValue = DBManager.GetPlayerData("efantoma").AsInt;
				DBManager.SetPlayerData("efantoma", new SimpleJSON.JSONData(playerFantomaValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 350);
				break;
			case "fantoma_n3":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("fantoma").baraUpgrade[0].value++;
				DBManager.SetPlayerData("fantomaLvl", new SimpleJSON.JSONData(fantomaLvl+4));
				playerFantomaValue = DBManager.GetPlayerData("efantoma").AsInt;
				DBManager.SetPlayerData("efantoma", new SimpleJSON.JSONData(playerFantomaValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 455);
				break;
			case "fantoma_n4":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("fantoma").baraUpgrade[0].value++;
				DBManager.SetPlayerData("fantomaLvl", new SimpleJSON.JSONData(fantomaLvl+5));
				playerFantomaValue = DBManager.GetPlayerData("efantoma").AsInt;
				DBManager.SetPlayerData("efantoma", new SimpleJSON.JSONData(playerFantomaValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 560);
				break;
			case "fantoma_n5":
				DBManager.SetToPurchased("fantoma_n6");
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("fantoma_n6").Purchased(true);
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("fantoma").baraUpgrade[0].value++;
				DBManager.SetPlayerData("fantomaLvl", new SimpleJSON.JSONData(fantomaLvl+6));
				playerFantomaValue = DBManager.GetPlayerData("efantoma").AsInt;
				DBManager.SetPlayerData("efantoma", new SimpleJSON.JSONData(playerFantomaValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 700);
				break;
				
			// The vampirism tiers mirror the shield tiers, using vampirismLvl, "evampirism" and
			// the same cost steps.
			case "vampirism":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("vampirism").baraUpgrade[0].value++;
				DBManager.SetPlayerData("vampirismLvl", new SimpleJSON.JSONData(vampirismLvl+1));
				int playerVampirismValue = DBManager.GetPlayerData("evampirism").AsInt;
				DBManager.SetPlayerData("evampirism", new SimpleJSON.JSONData(playerVampirismValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 140);
				break;
			case "vampirism_n1":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("vampirism").baraUpgrade[0].value++;
				DBManager.SetPlayerData("vampirismLvl", new SimpleJSON.JSONData(vampirismLvl+2));
				playerVampirismValue = DBManager.GetPlayerData("evampirism").AsInt;
				DBManager.SetPlayerData("evampirism", new SimpleJSON.JSONData(playerVampirismValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 245);
				break;
			case "vampirism_n2":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("vampirism").baraUpgrade[0].value++;
				DBManager.SetPlayerData("vampirismLvl", new SimpleJSON.JSONData(vampirismLvl+3));
				playerVampirismValue = DBManager.GetPlayerData("evampirism").AsInt;
				DBManager.SetPlayerData("evampirism", new SimpleJSON.JSONData(playerVampirismValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 350);
				break;
			case "vampirism_n3":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("vampirism").baraUpgrade[0].value++;
				DBManager.SetPlayerData("vampirismLvl", new SimpleJSON.JSONData(vampirismLvl+4));
				playerVampirismValue = DBManager.GetPlayerData("evampirism").AsInt;
				DBManager.SetPlayerData("evampirism", new SimpleJSON.JSONData(playerVampirismValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 455);
				break;
			case "vampirism_n4":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("vampirism").baraUpgrade[0].value++;
				DBManager.SetPlayerData("vampirismLvl", new SimpleJSON.JSONData(vampirismLvl+5));
				playerVampirismValue = DBManager.GetPlayerData("evampirism").AsInt;
				DBManager.SetPlayerData("evampirism", new SimpleJSON.JSONData(playerVampirismValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 560);
				break;
			case "vampirism_n5":
				DBManager.SetToPurchased("vampirism_n6");
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("vampirism_n6").Purchased(true);
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("vampirism").baraUpgrade[0].value++;
				DBManager.SetPlayerData("vampirismLvl", new SimpleJSON.JSONData(vampirismLvl+6));
				playerVampirismValue = DBManager.GetPlayerData("evampirism").AsInt;
				DBManager.SetPlayerData("evampirism", new SimpleJSON.JSONData(playerVampirismValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 700);
				break;
				
			// The hollylight tiers store their level under "luminasfLvl" and their value under
			// "eluminasfanta"; these keys do not match the product id. Anything reading these
			// settings must use these exact keys.
			case "hollylight":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("hollylight").baraUpgrade[0].value++;
				DBManager.SetPlayerData("luminasfLvl", new SimpleJSON.JSONData(luminasfLvl+1));
				int playerLuminasfValue = DBManager.GetPlayerData("eluminasfanta").AsInt;
				DBManager.SetPlayerData("eluminasfanta", new SimpleJSON.JSONData(playerLuminasfValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 140);
				break;
			case "hollylight_n1":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("hollylight").baraUpgrade[0].value++;
				DBManager.SetPlayerData("luminasfLvl", new SimpleJSON.JSONData(luminasfLvl+2));
				playerLuminasfValue = DBManager.GetPlayerData("eluminasfanta").AsInt;
				DBManager.SetPlayerData("eluminasfanta", new SimpleJSON.JSONData(playerLuminasfValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 245);
				break;
			case "hollylight_n2":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("hollylight").baraUpgrade[0].value++;
				DBManager.SetPlayerData("luminasfLvl", new SimpleJSON.JSONData(luminasfLvl+3));
				playerLuminasfValue = DBManager.GetPlayerData("eluminasfanta").AsInt;
				DBManager.SetPlayerData("eluminasfanta", new SimpleJSON.JSONData(playerLuminasfValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 350);
				break;
			case "hollylight_n3":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("hollylight").baraUpgrade[0].value++;
				DBManager.SetPlayerData("luminasfLvl", new SimpleJSON.JSONData(luminasfLvl+4));
				playerLuminasfValue = DBManager.GetPlayerData("eluminasfanta").AsInt;
				DBManager.SetPlayerData("eluminasfanta", new SimpleJSON.JSONData(playerLuminasfValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 455);
				break;
			case "hollylight_n4":
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("hollylight").baraUpgrade[0].value++;
				DBManager.SetPlayerData("luminasfLvl", new SimpleJSON.JSONData(luminasfLvl+5));
				playerLuminasfValue = DBManager.GetPlayerData("eluminasfanta").AsInt;
				DBManager.SetPlayerData("eluminasfanta", new SimpleJSON.JSONData(playerLuminasfValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 560);
				break;
			case "hollylight_n5":
				DBManager.SetToPurchased("hollylight_n6");
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("hollylight_n6").Purchased(true);
				if (ShopManager.GetInstance()) ShopManager.GetIAPItem("hollylight").baraUpgrade[0].value++;
				DBManager.SetPlayerData("luminasfLvl", new SimpleJSON.JSONData(luminasfLvl+6));
				playerLuminasfValue = DBManager.GetPlayerData("eluminasfanta").AsInt;
				DBManager.SetPlayerData("eluminasfanta", new SimpleJSON.JSONData(playerLuminasfValue+1));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 700);
				break;
				
			// The jack and emily character cases only set and select the character and show a
			// message. Unlike michael, kate and dracula, they add nothing to UsturoiCheltuit.
			case "jack":
				DBManager.SetPlayerData("caracter", new SimpleJSON.JSONData(skin+"jack"));
				// The character is flagged as selected in DBManager after the "caracter" entry is
				// written.
				DBManager.SetToSelected("jack", true);
				ShowMessage(SufletJoc.copie.textPersonaj + " Jack " + SufletJoc.copie.textDeblocat);
				break;
			case "emily":
				DBManager.SetPlayerData("caracter", new SimpleJSON.JSONData(skin+"emily"));
				DBManager.SetToSelected("emily", true);
				ShowMessage(SufletJoc.copie.textPersonaj + " Emily " + SufletJoc.copie.textDeblocat);
				break;
			// Buying michael, kate or dracula directly adds 5000, 7500 or 15000 to
			// UsturoiCheltuit. Unlike the bundles, these cases do not mark the character as
			// purchased; that only happens in the first stage, when the shop item's type
			// qualifies.
			case "michael":
				DBManager.SetPlayerData("caracter", new SimpleJSON.JSONData(skin+"michael"));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 5000);
				DBManager.SetToSelected("michael", true);
				ShowMessage(SufletJoc.copie.textPersonaj + " Michael " + SufletJoc.copie.textDeblocat);
				break;
			case "kate":
				DBManager.SetPlayerData("caracter", new SimpleJSON.JSONData(skin+"kate"));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 7500);
				DBManager.SetToSelected("kate", true);
				ShowMessage(SufletJoc.copie.textPersonaj + " Kate " + SufletJoc.copie.textDeblocat);
				break;
			case "dracula":
				DBManager.SetPlayerData("caracter", new SimpleJSON.JSONData(skin+"dracula"));
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 15000);
				DBManager.SetToSelected("dracula", true);
				ShowMessage(SufletJoc.copie.textPersonaj + " Dracula " + SufletJoc.copie.textDeblocat);
				break;

			// Each projectile purchase adds 50 to its ammunition count and sends an analytics
			// event with the id and the amount as strings. UsturoiCheltuit grows by 40 for the
			// first type and by 40 more for each next type, up to 240 for apa.
			case "proiectil_usturoi":
				DBManager.SetPlayerData("np_usturoi", new SimpleJSON.JSONData(np_usturoi+50));
				// The analytics call is not guarded by a shop check, so it runs whether or not a
				// shop is open.
				SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Achizitionat produs: ", "proiectil_usturoi", "50");
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 40);
				break;
			case "proiectil_esenta":
				DBManager.SetPlayerData("np_esenta", new SimpleJSON.JSONData(np_esenta+50));
				SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Achizitionat produs: ", "proiectil_esenta", "50");
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 80);
				break;
			case "proiectil_taruse":
				DBManager.SetPlayerData("np_taruse", new SimpleJSON.JSONData(np_taruse+50));
				SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Achizitionat produs: ", "proiectil_taruse", "50");
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 120);
				break;
			case "proiectil_argint":
				DBManager.SetPlayerData("np_argint", new SimpleJSON.JSONData(np_argint+50));
				SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Achizitionat produs: ", "proiectil_argint", "50");
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 160);
				break;
			case "proiectil_foc":
				DBManager.SetPlayerData("np_foc", new SimpleJSON.JSONData(np_foc+50));
				SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Achizitionat produs: ", "proiectil_foc", "50");
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 200);
				break;
			case "proiectil_apa":
				DBManager.SetPlayerData("np_apa", new SimpleJSON.JSONData(np_apa+50));
				SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("Achizitionat produs: ", "proiectil_apa", "50");
				PlayerPrefs.SetInt("UsturoiCheltuit", PlayerPrefs.GetInt("UsturoiCheltuit", 0) + 240);
				break;
				
			case "arma_esenta":
				break;
			case "arma_taruse":
				break;
			case "arma_argint":
				break;
			case "arma_foc":
				break;
			case "arma_apa":
				break;
				
			// The reward for following on Twitter is handled entirely by SufletJoc.copie.
			case "twitter":
				SufletJoc.copie.RecompensaUrmarireTwitter();
				break;
			case "like_fb":
				// The reset is scheduled by method name as a string, so renaming LikePeFBFalse
				// without updating this string stops the reset. After 3 seconds the like_fb item
				// is marked not purchased again.
				Invoke("LikePeFBFalse", 3f);
				SufletJoc.copie.LikeLaPaginaNoastra();
				SufletJoc.copie.VerificaLike();
				break;
			}
		}
		
		/// <summary>
		/// Called only through the delayed Invoke above. It clears like_fb's purchased state when a
		/// shop exists; without a shop it does nothing.
		/// </summary>
		private void LikePeFBFalse() {
			if (ShopManager.GetInstance()) ShopManager.GetIAPItem("like_fb").Purchased(false);
		}
		
		/// <summary>
		/// Shows text in the shop's message display only when a shop instance exists. Otherwise the
		/// message is dropped, but any reward granted before the call remains.
		/// </summary>
		private void ShowMessage(string text) {
			if (ShopManager.GetInstance())
				ShopManager.ShowMessage(text);
		}
		
		/// <summary>
		/// Shows the store's inventory error text unchanged in the shop, when one exists.
		/// </summary>
		private void HandleFailedInventory(string error) {
			if (ShopManager.GetInstance())
				ShopManager.ShowMessage(error);
		}
		
		/// <summary>
		/// Shows the purchase error text as given; nothing in stored player data changes on a
		/// failed purchase.
		/// </summary>
		private void HandleFailedPurchase(string error) {
			if (ShopManager.GetInstance())
				ShopManager.ShowMessage(error);
		}
		
		/// <summary>
		/// Only logs, and only when IAPManager is in debug mode; selecting an item grants nothing.
		/// </summary>
		private void HandleSelectedItem(string id) {
			if (IAPManager.isDebug)
				Debug.Log("Selected: " + id);
		}
		
		/// <summary>
		/// Only logs, and only when IAPManager is in debug mode; deselecting an item changes no
		/// stored data.
		/// </summary>
		private void HandleDeselectedItem(string id) {
			if (IAPManager.isDebug)
				Debug.Log("Deselected: " + id);
		}
	}
}
