/*
 * On the first Awake only, works out the premium flag from saved license info or the store
 * inventory and saves it, then loads settings and shop data and marks the game initialized.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;
using System;

public class InitGame : MonoBehaviour {


	void Awake()
	{
		if(!Utils.Global.gameInitialized)
		{
			try{
				Utils.premiumVersion = Utils.LoadLicenseInfo();
				if(!Utils.premiumVersion)
				{
					Utils.premiumVersion = StoreInventory.NonConsumableItemExists(StickmanAssets.FULL_VERSION.ItemId);
				}
				Utils.SaveLicenseInfo(Utils.premiumVersion);
			}
			catch(Exception){
				
			}
			print(""+PlayerPrefs.GetInt("Shop_selectedSkin",-1));
			Settings.Load();
			Utils.Shop.Load();
			Utils.Global.gameInitialized=true;
		}
	}



	void Update () {
	
	}
}
