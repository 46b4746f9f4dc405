using UnityEngine;

/// <summary>
/// A row of three still cubes along a random wall.
/// </summary>
public class Gradino : AbstractObstacle {

	public override void invoke(){
		int k = Random.Range(0,4);
		for(int c=-1; c<=1; c++){
			cubo_fermo(ruota(new Vector3(c*5f, -5f, 0f), k));
		}
	}
}
