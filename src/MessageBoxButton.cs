using UnityEngine;

/// <summary>
/// A button of the shop's buy box or failed box. Confirming buys the item the skin button chose;
/// either button closes its box.
/// </summary>
public class MessageBoxButton : ShopButton {

	public bool confirmsBuy;
	public GameObject messageBox;

	protected override void ClickedButton() {
		if (confirmsBuy) {
			Camera.main.GetComponent<ShopHandler>().BuyLastItem();
		}
		messageBox.SetActive(false);
	}
}
