using UnityEngine;

/// <summary>
/// A cube slides out of a random wall, in a random lane, when the player is 8 rings away.
/// </summary>
public class Pezzo_Che_Sporge : AbstractObstacle {

	public override void invoke(){
		int k = Random.Range(0,4);
		Vector3 muro = ruota(Vector3.down, k);
		cubo_che_trasla(ruota(new Vector3(Random.Range(-1,2)*5f, -10f, 0f), k), -muro, 5f, 10f, 11);
	}
}
