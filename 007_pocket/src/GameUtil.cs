using UnityEngine;

public static class GameUtil
{
    /// <summary>
    /// Buzzes the phone through the game's Android activity; elsewhere there is nothing to buzz.
    /// </summary>
    public static void Vibrate()
    {
        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
        if (activity != null)
            activity.Call("Vibrate");
    }
}
