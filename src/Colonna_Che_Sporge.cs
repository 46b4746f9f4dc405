using UnityEngine;

/// <summary>
/// The three cubes of a random wall's row slide out of it together when the player is 8 rings away.
/// </summary>
public class Colonna_Che_Sporge : AbstractObstacle {

	public override void invoke(){
		int k = Random.Range(0,4);
		Vector3 muro = ruota(Vector3.down, k);
		for(int c=-1; c<=1; c++){
			cubo_che_trasla(ruota(new Vector3(c*5f, -10f, 0f), k), -muro, 5f, 10f, 11);
		}
	}
}
