// Stand-in for the Kongregate API (the web portal): Create connects to the portal.
using UnityEngine;

public class KongregateAPI {
	
	public static KongregateAPI Create(){
		Debug.Log("Kongregate: connected");
		return new KongregateAPI();
	}
}
