using UnityEngine;

/// <summary>
/// A cross of still cubes on the middle cell, straight (+) or diagonal (x): four cells stay free.
/// </summary>
public class Croce : AbstractObstacle {

	public override void invoke(){
		Vector3 braccio = (Random.Range(0,2) == 0) ? new Vector3(5f, 0f, 0f) : new Vector3(5f, 5f, 0f);
		cubo_fermo(Vector3.zero);
		for(int k=0; k<4; k++){
			cubo_fermo(ruota(braccio, k));
		}
	}
}
