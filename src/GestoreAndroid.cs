/*
 * Shows an Android toast through Unity's Java bridge. It gets the current activity, reads the long
 * or short duration constant and calls makeText and show.
 */
using UnityEngine;

public static class GestoreAndroid {

	public static void Toast(string testo, bool is_long){
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass toastClass = new AndroidJavaClass("android.widget.Toast");
		int durata = toastClass.GetStatic<int>(is_long ? "LENGTH_LONG" : "LENGTH_SHORT");
		toastClass.CallStatic<AndroidJavaObject>("makeText", activity, testo, durata).Call("show");
	}
}
