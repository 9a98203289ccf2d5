/*
 * Splash screen: after five seconds it calls Monotization.ShowAds, then after five more it loads
 * Main_Menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashController : MonoBehaviour {
	void Start () {
        Monotization.LoadAds();
        StartCoroutine(mainMenuSceneLoad()); 
	}

    IEnumerator mainMenuSceneLoad()
    {
        // Waits in scaled time, so a changed timeScale stretches both delays.
        yield return new WaitForSeconds(5f);
        //Show Ads
        Monotization.ShowAds(true);
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("Main_Menu");
    }
}
