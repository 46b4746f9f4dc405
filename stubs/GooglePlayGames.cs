// Stand-in for the Google Play Games plugin: activation, and the types the game's delegates name.
// The sign-in, scores and boards are in UnityEngine/Social.cs.
namespace GooglePlayGames {
	
	public static class PlayGamesPlatform {
		
		public static bool DebugLogEnabled;
		
		public static void Activate(){
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	
	public class Invitation {
	}
	
	public class TurnBasedMatch {
	}
}
