using UnityEngine;

/// <summary>
/// A staircase of still cubes: columns one, two and three cubes high, rising from a random wall.
/// The three cells above the steps stay free.
/// </summary>
public class Scaletta : AbstractObstacle {

	public override void invoke(){
		int k = Random.Range(0,4);	//da quale parete sale la scala
		for(int i=0; i<3; i++){
			for(int j=0; j<=i; j++){
				cubo_fermo(ruota(new Vector3(i*5f - 5f, j*5f - 5f, 0f), k));
			}
		}
	}
}
