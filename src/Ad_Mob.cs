/*
 * Keeps one ad and platform object alive across scenes. The first instance survives scene loads,
 * starts the secure preferences and sends every purchase event to Menu_GUI.PurchaseComplete. Any
 * later copy destroys itself. On non-web builds, Start creates the banner and interstitial ads. On
 * web it creates the Kongregate API instead.
 */
using UnityEngine;


///pubblicita android
public class Ad_Mob : MonoBehaviour {
	
    static bool social_active;
	public static AdMobPlugin admob = null;
	public static AdMobPlugin admobInt;
	
	public static bool ad_visible;
	
	
	public static KongregateAPI kongregate;
	
	
	void Awake(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (!social_active)
        {
            DontDestroyOnLoad(transform.gameObject);
            SecurePlayerPrefs.Init();
            Soomla.Store.StoreEvents.OnItemPurchased += id => Menu_GUI.PurchaseComplete();
            social_active = true;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

	
	// Use this for initialization
	void Start () {
		if(!Global.web){
			// Needs at least two AdMobPlugin components on this object: index 0 drives the banner
			// and index 1 the interstitial.
			admob = GetComponents<AdMobPlugin>()[0];
			admobInt = GetComponents<AdMobPlugin>()[1];
			admobInt.createInterAd();
			admob.createAd();
			
		}else{
			kongregate = KongregateAPI.Create();
		}
		
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public static void ShowTheBanner(){
		// ad_visible stops repeated show calls. A nonzero no_ads preference keeps the banner
		// hidden.
		if(!Global.web && admob != null && !ad_visible && SecurePlayerPrefs.GetInt(Keys.no_ads) == 0){
			admob.showBanner();
			ad_visible = true;
		}
	}
	
	public static void HideTheBanner(){
		if(!Global.web && admob != null && ad_visible){
			admob.hideBanner();
			ad_visible = false;
		}
	}
	
	public static void ShowTheInterstitial(){
		if(!Global.web && admobInt != null){
			admobInt.showInterstitial();
		}
	}
}
