/*
 * Posts a score to the Facebook feed through the Facebook SDK. Awake disables the component and
 * starts SDK setup, and SetInit enables it again once setup is done. OnHideUnity pauses game time
 * while the SDK covers the game. StandardPost logs in with publish permission when needed, and
 * FeedCallback posts after the login attempt. PostOnWall builds the feed entry from the current
 * track, the last score and the stored record.
 */
using UnityEngine;

public class Facebook_Script : MonoBehaviour {
	
	
	private const string FB_APP_ID = "YOUR_FACEBOOK_APP_ID";
	
	void Awake(){
		
		// The component stays disabled until the SDK calls SetInit.
		enabled = false;
		
		FB.Init(SetInit, OnHideUnity, null);
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	static void FeedCallback(FBResult result) {
		
		// The callback checks login state rather than the result, so a cancelled or failed login
		// shows the connection toast.
		if(FB.IsLoggedIn){
			PostOnWall();
		}else{
			GestoreAndroid.Toast("Connection Problem", true);
		}

	}
	
	void SetInit(){
		Debug.Log("SetInit");
		enabled = true; // "enabled" is a property inherited from MonoBehaviour
			
	}
	
	void OnHideUnity(bool isGameShown){
		Debug.Log ("OnHideUnity");
		
		// timeScale 0 stops time-scaled movement while the SDK view is shown, and 1 restores
		// normal speed.
		if (!isGameShown) {
			// pause the game - we will need to hide
			Time.timeScale = 0;
		} else {
			// start the game back up - we're getting focus again
			Time.timeScale = 1;
		}
	}
	
	public static void StandardPost(){
		
		if(FB.IsInitialized){
			
			if(!FB.IsLoggedIn){
				//here login
				FB.Login("publish_actions",FeedCallback);
			}else{
				PostOnWall();
			}	
			
		}else{
			// Before SDK setup finishes, a post request only shows this toast.
			GestoreAndroid.Toast("You are not logged in!",true);
		}
	}
	
	static void PostOnWall(){
		// The score comes from Menu_GUI.punteggio and the record from the preference named by
		// Menu_GUI.whichScore. A track other than these three posts nothing.
		if(Global.current_track == TRACK.SUPERLUMINAL){
			FB.Feed(toId: string.Empty, link: "https://play.google.com/store/apps/details?id=com.example.deathrun3d",
			          linkName: "Death Run 3D", linkCaption: "How long will you survive?",
			          linkDescription: "I just scored " + Menu_GUI.punteggio + " in Superluminal.\nMy record is "
						 				+ SecurePlayerPrefs.GetInt(Menu_GUI.whichScore) + ".\nCan YOU beat it?",
			          pictureUrl: "https://images.example/superluminal.jpg", mediaSource: string.Empty,
			          actionName: string.Empty, actionLink: string.Empty, reference: string.Empty,
			          properties: null, callback: null);
		}else if(Global.current_track == TRACK.MAELSTROM){
			FB.Feed(toId: string.Empty, link: "https://play.google.com/store/apps/details?id=com.example.deathrun3d",
			          linkName: "Death Run 3D", linkCaption: "How long will you survive?",
			          linkDescription: "I just scored " + Menu_GUI.punteggio + " in Maelstrom.\nMy record is "
						 				+ SecurePlayerPrefs.GetInt(Menu_GUI.whichScore) + ".\nCan YOU beat it?",
			          pictureUrl: "https://images.example/maelstrom.jpg", mediaSource: string.Empty,
			          actionName: string.Empty, actionLink: string.Empty, reference: string.Empty,
			          properties: null, callback: null);
		}else if(Global.current_track == TRACK.NONE){
			// With no track chosen, the post carries a generic description and no score.
			FB.Feed(toId: string.Empty, link: "https://play.google.com/store/apps/details?id=com.example.deathrun3d",
			          linkName: "Death Run 3D", linkCaption: "How long will you survive?",
			          linkDescription: "Essential. Hard. Addictive. Are you ready for Death Run 3D?",
			          pictureUrl: "https://images.example/superluminal.jpg", mediaSource: string.Empty,
			          actionName: string.Empty, actionLink: string.Empty, reference: string.Empty,
			          properties: null, callback: null);
			
		}
		
	}
	
}
