using Soomla;

/// <summary>
/// The store's items.
/// </summary>
public class StickmanAssets {

	// Bought once, it unlocks the full version.
	public static NonConsumableItem FULL_VERSION = new NonConsumableItem("stickman_full_version");
}
