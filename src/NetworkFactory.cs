/*
 * Picks an ad network implementation by NetworkType and returns whatever that network's static
 * Instance method gives back, as an IAds.
 */
using UnityEngine;

public class NetworkFactory {
	public static IAds Network(NetworkType type, GameObject gameObject){
		if (type == NetworkType.ChartBoost) {
			return N_ChartBoost.Instance ();
		} else if (type == NetworkType.UnityAd) {
			return N_UnityAds.Instance ();
		} else if (type == NetworkType.Facebook) {
			// Facebook is the only branch that uses gameObject; the others ignore it.
			return N_FacebookAds.Instance(gameObject);
		} else if (type == NetworkType.StartApp) {
			return N_StartApp.Instance ();
		} else if (type == NetworkType.AppLovin) {
			return N_AppLovin.Instance ();
		} else if (type == NetworkType.Ironsorce) {
			return N_IronSorce.Instance();
		}
		// Any other NetworkType value falls back to StartApp.
		return N_StartApp.Instance();
	} 
}
