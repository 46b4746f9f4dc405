// Stand-in for Soomla Store (in-app billing): a purchase answers unpaid, unless a test sets StoreInventory.answerPaid;
// then the item is bought and StoreEvents.OnItemPurchased tells the game.
using System;
using UnityEngine;

namespace Soomla.Store {
	
	public static class StoreEvents {
		public static Action<string> OnItemPurchased;
	}
	
	public static class StoreInventory {
		
		// Set only by a test's own call; nothing in the game sets it.
		public static bool answerPaid = false;
		
		public static void BuyItem(string itemId){
			if(!answerPaid){
				Debug.Log("Billing: the purchase of " + itemId + " was not paid");
				return;
			}
			Debug.Log("Billing: " + itemId + " bought");
			if(StoreEvents.OnItemPurchased != null) StoreEvents.OnItemPurchased(itemId);
		}
	}
}
