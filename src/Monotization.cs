using UnityEngine;

/// <summary>
/// Asks the networks in AdsConfig's order: every one loads, and the first with an ad ready shows it.
/// </summary>
public class Monotization {

	private static GameObject adsObject;

	public static void LoadAds() {
		foreach (NetworkType type in AdsConfig.NetWorks()) {
			NetworkFactory.Network(type, AdsObject()).LoadAds();
		}
	}

	/// <summary>
	/// Shows nothing when no network has an ad ready.
	/// </summary>
	public static void ShowAds(bool status) {
		foreach (NetworkType type in AdsConfig.NetWorks()) {
			IAds ads = NetworkFactory.Network(type, AdsObject());
			if (ads.IsAdsReady()) {
				ads.ShowAds(status);
				return;
			}
		}
	}

	// Made once, on first use, and kept across scene loads: the Facebook network takes it.
	private static GameObject AdsObject() {
		if (adsObject == null) {
			adsObject = new GameObject("Ads");
			Object.DontDestroyOnLoad(adsObject);
		}
		return adsObject;
	}
}
