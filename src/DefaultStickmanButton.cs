/*
 * Selects skin 0 on tap and, every physics step, keeps its yellow highlight matched to whichever
 * skin is currently selected.
 */
using UnityEngine;

public class DefaultStickmanButton: ShopButton {

	protected override void ClickedButton()
	{
		theSprite.color = Utils.Colors.HOVERYELLOW;
		Utils.Shop.selectedSkin = 0;
	}

	void FixedUpdate()
	{
		if (Utils.Shop.selectedSkin == 0) {
			theSprite.color = Utils.Colors.HOVERYELLOW;
		} else {
			theSprite.color = normalColor;
		}
		
	}
}
