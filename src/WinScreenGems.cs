/*
 * Credits gems to the shop and saves at once, then counts the shown number up to the amount over
 * about 1.5 seconds.
 */
using UnityEngine;

public class WinScreenGems : MonoBehaviour {
	public bool isCounting;
	private float gemAmount;
	private float currentDisplayGems;
	
	public GameObject fullVersionText;
	public GameObject premiumVersionText;
	
	public GameObject currencyIcon;
	public GameObject plusIcon;
	
	
	void Start() {
		if(!Utils.premiumVersion) {
			premiumVersionText.SetActive(true);
		}
	}
	
	public void GiveGems(float howMany) {
		isCounting = true;
		gemAmount = howMany;
		
		Utils.Shop.Gems += (int)howMany;
		
		Utils.Shop.Save();
	}
	
	void FixedUpdate() {
		if(isCounting) {
			// Each step adds deltaTime/1.5 of the total: 30 gems at a 0.02 s step add 0.4, so the
			// count takes 75 steps.
			currentDisplayGems += Time.deltaTime / 1.5f * gemAmount;
			
			if(currentDisplayGems >= gemAmount) {
				currentDisplayGems = gemAmount;
				isCounting = false;
			}
		}
		GetComponent<TextMesh>().text = Mathf.Round(currentDisplayGems).ToString();
	}
}
