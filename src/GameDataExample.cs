/*
 * Stores a boost-purchase flag in PlayerPrefs and reads it back.
 */
using UnityEngine;

public class GameDataExample  {

	public static void EnableCoinsBoost()
	{
		PlayerPrefs.SetInt (allAds.FuriousCrocodile_REMOVE_ADS, 1);
	}

	public static bool IsBoostPurchased
	{
		get {
			// Only key presence matters; the stored value is never read.
			if(PlayerPrefs.HasKey (allAds.FuriousCrocodile_REMOVE_ADS))
				return true;
			return false;
		}
	}

}
