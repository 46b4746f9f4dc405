using UnityEngine;


///pubblicita android
public class Ad_Mob : MonoBehaviour {
	
    static bool social_active;
	public static AdMobPlugin admob = null;
	public static AdMobPlugin admobInt;
	
	public static bool ad_visible;
	
	
	public static KongregateAPI kongregate;
	
	
	void Awake(){
		Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
        if (!social_active)
        {
            DontDestroyOnLoad(transform.gameObject);
            SecurePlayerPrefs.Init();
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
	}
	
	public static void HideTheBanner(){
	}
	
	public static void ShowTheInterstitial(){
	}
}
