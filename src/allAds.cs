using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ads manager: each scene that shows ads holds one. showAllAds shows an interstitial for the
/// placement when the ad service has one ready.
/// </summary>
public class allAds : MonoBehaviour {
	// PlayerPrefs key of the remove-ads purchase (GameDataExample).
	public const string FuriousCrocodile_REMOVE_ADS = "FuriousCrocodile_REMOVE_ADS";
	public const string MORE_APPS_URL = "https://play.google.com/store/search?q=com.solnovik";

	public void showAllAds (string placement) {
		if (Advertisement.isReady (placement)) {
			Advertisement.Show (placement);
		}
	}
}
