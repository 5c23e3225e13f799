// Stands in for the Soomla in-app store: nothing is bought here, so the player owns nothing.
using System.Collections.Generic;

namespace Soomla
{
	/// <summary>An item that is bought once and kept.</summary>
	public class NonConsumableItem
	{
		public readonly string ItemId;
		public NonConsumableItem(string itemId) { ItemId = itemId; }
	}
}

namespace Soomla.Store
{
	public static class StoreInventory
	{
		/// <summary>Starts empty: the player has not paid. Only a test's own call adds an item.</summary>
		internal static readonly HashSet<string> owned = new HashSet<string>();

		public static bool NonConsumableItemExists(string itemId) => owned.Contains(itemId);
	}
}
