/// <summary>
/// One ad network, as NetworkFactory returns it.
/// </summary>
public interface IAds {
	void LoadAds();
	bool IsAdsReady();
	void ShowAds(bool status);
}
