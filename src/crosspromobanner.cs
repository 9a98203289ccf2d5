/*
 * Cross-promotion banner: its children stay hidden while a web request fetches JSON describing an
 * app, then reappear. A click opens that app's store page when a package name has arrived, and
 * logs a click event either way. close destroys the whole banner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class crosspromobanner : MonoBehaviour {

    private AdModel model;
    
	// Use this for initialization
	void Start () {
        setKids(false);
        StartCoroutine(LoadPost());
	}

    IEnumerator LoadPost()
    {
        using (WWW request = new WWW("https://crosspromo-api.example/scrape/data"))
        {
            yield return request;

            model = JsonUtility.FromJson<AdModel>(request.text);
        }
        setKids(true);
    }
    
    private void setKids(bool status)
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            GameObject child = this.transform.GetChild(i).gameObject;
            if (child != null)
            {
                child.SetActive(status);
            }
        }
    }



    public void close()
    {
        Destroy(this.gameObject);
    }

    public void BannerClick()
    {
        // model stays null until the request finishes, so early clicks only log the event.
        if (model != null && model.pakagenname.Length > 0)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + model.pakagenname);
        }
        crosspromo promo = new crosspromo();
        promo.LogEvent("visit app from banner");
    }



    /// <summary>
    /// JsonUtility fills these fields by matching JSON keys to their names, so renaming a field
    /// stops it from being filled.
    /// </summary>
    private class AdModel
    {

        public int bit;
        public string pakagenname="";
        public string url="";
    }
}
