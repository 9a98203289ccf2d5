/// <summary>
/// The order that ads are tried in comes from AdsConfig.NetWorks.
/// </summary>
public enum NetworkType {
	Facebook,
	AppLovin,
	UnityAd,
	Ironsorce,
	ChartBoost,
	StartApp,
	Orgy
}
