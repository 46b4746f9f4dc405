using UnityEngine;

/// <summary>
/// A cube beside a random wall, in a random lane, slides back into the wall when the player is 6
/// rings away.
/// </summary>
public class Pezzo_Che_Rientra : AbstractObstacle {

	public override void invoke(){
		int k = Random.Range(0,4);
		Vector3 muro = ruota(Vector3.down, k);
		cubo_che_trasla(ruota(new Vector3(Random.Range(-1,2)*5f, -5f, 0f), k), muro, 5f, 10f, 13);
	}
}
