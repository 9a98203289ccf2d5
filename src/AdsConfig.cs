/*
 * Holds static ad settings: a method that returns a fixed, ordered list of ad network types, plus
 * static string fields read without an instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class AdsConfig : MonoBehaviour
{
    /// <summary>
    /// Builds a new list on each call, so a caller that edits it does not change later results; the
    /// order of the Add calls sets the list order.
    /// </summary>
    public static List<NetworkType> NetWorks()
    {
        List<NetworkType> networks = new List<NetworkType>();
        networks.Add(NetworkType.Facebook);
        networks.Add(NetworkType.AppLovin);
        networks.Add(NetworkType.UnityAd);
        networks.Add(NetworkType.Ironsorce);
        networks.Add(NetworkType.ChartBoost);
        networks.Add(NetworkType.StartApp);
        networks.Add(NetworkType.Orgy);

        return networks;
    }

    public static string AirpushAdID = "";
    public static string AirpushAPIKey = "";
    public static string FacebookAdID = "YOUR_FACEBOOK_PLACEMENT_ID";
    public static string IronSource = "YOUR_IRONSOURCE_APP_KEY";
	public static string privacyLink = "https://privacy.example/home";
}
