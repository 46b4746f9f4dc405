// Stand-in for the Facebook SDK: Init calls back at once, Login logs in and calls back, Feed prints the post.
using System.Collections.Generic;
using UnityEngine;

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);
public delegate void FacebookDelegate(FBResult result);

/// <summary>
/// The result is empty here, while the SDK's FBResult carries the response text and any error.
/// </summary>
public class FBResult {
}

public static class FB {
	
	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }
	
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse){
		IsInitialized = true;
		onInitComplete();
	}
	
	public static void Login(string scope, FacebookDelegate callback){
		IsLoggedIn = true;
		Debug.Log("Facebook: logged in (" + scope + ")");
		if(callback != null) callback(new FBResult());
	}
	
	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
	                        string pictureUrl, string mediaSource, string actionName, string actionLink, string reference,
	                        Dictionary<string, string[]> properties, FacebookDelegate callback){
		Debug.Log("Facebook post: " + linkDescription.Replace("\n", " "));
		if(callback != null) callback(new FBResult());
	}
}
