// Stand-in for the six ad networks' SDKs, which are not here: nothing is fetched. Loading makes an ad ready;
// showing a ready ad prints "<network> ad shown" through Debug.Log and uses it up.
using UnityEngine;

public abstract class AdNetwork<T> : IAds where T : AdNetwork<T>, new() {
	private static T instance;
	private bool ready;

	public static T Instance() {
		if (instance == null) {
			instance = new T();
		}
		return instance;
	}

	public void LoadAds() {
		ready = true;
	}

	public bool IsAdsReady() {
		return ready;
	}

	public void ShowAds(bool status) {
		if (ready) {
			ready = false;
			Debug.Log(typeof(T).Name + " ad shown");
		}
	}
}

public class N_ChartBoost : AdNetwork<N_ChartBoost> { }
public class N_UnityAds : AdNetwork<N_UnityAds> { }
public class N_StartApp : AdNetwork<N_StartApp> { }
public class N_AppLovin : AdNetwork<N_AppLovin> { }
public class N_IronSorce : AdNetwork<N_IronSorce> { }

public class N_FacebookAds : AdNetwork<N_FacebookAds> {
	public static N_FacebookAds Instance(GameObject gameObject) {
		return Instance();
	}
}
