/*
 * On Start, turns off the Google Play Games debug log, makes it the active social platform and
 * asks the local user to sign in. The sign-in result is ignored.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
public class Google_Play : MonoBehaviour
{
	static System.Action<bool> ag;
    void Start()
    {
        
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = false;
        GooglePlayGames.PlayGamesPlatform.Activate();
		Social.localUser.Authenticate(success => {
			});
		
    
    }

    void Update()
    { 
        
    }  
}
