// Stand-in for the AdMob plugin (a script on Social_Hub): the banner and the interstitial print what would show.
using UnityEngine;

public class AdMobPlugin : MonoBehaviour {
	
	public void createAd(){
		Debug.Log("AdMob: banner loaded");
	}
	
	public void createInterAd(){
		Debug.Log("AdMob: interstitial loaded");
	}
	
	public void showBanner(){
		Debug.Log("AdMob: banner shown");
	}
	
	public void hideBanner(){
		Debug.Log("AdMob: banner hidden");
	}
	
	public void showInterstitial(){
		Debug.Log("AdMob: interstitial shown");
	}
}
