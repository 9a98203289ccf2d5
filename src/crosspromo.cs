using UnityEngine;

public class crosspromo : MonoBehaviour {

    public void DisplayAds()
    {
#if UNITY_EDITOR
        return;
#elif  UNITY_ANDROID
        string type = "q";

        AndroidJavaClass helperClass = new AndroidJavaClass("network.cusomeads.com.customads.AndrodiUnityBrigde");

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
         helperClass.CallStatic("Call", currentActivity, type);
  #endif
    }

    public void LogEvent(string name)
    {
#if UNITY_EDITOR
        return;
#elif  UNITY_ANDROID
       
        AndroidJavaClass helperClass = new AndroidJavaClass("network.cusomeads.com.customads.AndrodiUnityBrigde");

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        helperClass.CallStatic("LogEvent", currentActivity, name);
#endif
    }
}
