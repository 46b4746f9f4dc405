using UnityEngine;

/// <summary>
/// Two cubes cross the tunnel from wall to wall, one along a random row and one along a random
/// column, each either way, when the player is 6 rings away. The cells off that row and column stay
/// free.
/// </summary>
public class Criss_Cross : AbstractObstacle {

	public override void invoke(){
		float sx = Random.Range(0,2)*2 - 1;
		float sy = Random.Range(0,2)*2 - 1;
		cubo_che_trasla(new Vector3(-10f*sx, Random.Range(-1,2)*5f, 0f), Vector3.right*sx, 20f, 15f, 13);
		cubo_che_trasla(new Vector3(Random.Range(-1,2)*5f, -10f*sy, 0f), Vector3.up*sy, 20f, 15f, 13);
	}
}
