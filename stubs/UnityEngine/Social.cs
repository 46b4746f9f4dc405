// Stand-in for Google Play Games through Unity's Social API: sign-in succeeds, a signed-in player's reported score
// is kept per board, and the boards print their scores.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms {
}

namespace UnityEngine {
	
	public static class Social {
		
		public class LocalUser {
			public bool authenticated;
			public void Authenticate(Action<bool> callback){
				authenticated = true;
				callback(true);
			}
		}
		
		static LocalUser user = new LocalUser();
		static Dictionary<string, long> scores = new Dictionary<string, long>();
		
		public static LocalUser localUser {
			get { return user; }
		}
		
		public static void ReportScore(long score, string board, Action<bool> callback){
			// Only a signed-in player can report.
			if(user.authenticated) scores[board] = score;
			callback(user.authenticated);
		}
		
		public static void ShowLeaderboardUI(){
			foreach(KeyValuePair<string, long> s in scores){
				Debug.Log("Leaderboard " + s.Key + ": " + s.Value);
			}
		}
		
		public static void ShowAchievementsUI(){
			Debug.Log("Google Play Games: achievements shown");
		}
	}
}
