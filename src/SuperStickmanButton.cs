/*
 * Shop button for skin index 1, priced by supermanSkin_price. It shows "owned" once bought,
 * highlights it while selected, and on a tap opens the buy or failure box, or selects the skin if
 * it is already owned.
 */
using UnityEngine;

public class SuperStickmanButton : ShopButton {
	
	
	void FixedUpdate () {		
		if (Utils.Shop.supermanSkin)
		{
			PriceObject.GetComponent<TextMesh>().text = "owned";
			PriceObject.transform.GetChild(0).gameObject.SetActive(false);
		}
		
		if (Utils.Shop.selectedSkin == 1) {
			theSprite.color = Utils.Colors.HOVERYELLOW;
		} else {
			theSprite.color = this.normalColor;
		}
	}
	
	protected override void ClickedButton() {
		if (!Utils.Shop.supermanSkin) {
			// Stored so ShopHandler.BuyLastItem charges for this skin.
			Camera.main.GetComponent<ShopHandler>().lastItem = BuyableItems.supermanSkin;
			if (Utils.Shop.Gems >= Utils.Shop.supermanSkin_price) {
				BuyMessageBox.SetActive(true);
			} else if (Utils.Shop.Gems < Utils.Shop.supermanSkin_price) {
				FailedMessageBox.SetActive(true);
			}
		} else {
			theSprite.color = Utils.Colors.HOVERYELLOW;
			Utils.Shop.selectedSkin = 1;
		}
	}
}
