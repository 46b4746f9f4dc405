using UnityEngine;

/// <summary>
/// A cube at a random corner runs a Z when the player is 10 rings away: along an edge to the next
/// corner, across to the opposite corner, along the opposite edge.
/// </summary>
public class ZigZagPiece : AbstractObstacle {

	public override void invoke(){
		int k = Random.Range(0,4);
		Vector3 direction = (Random.Range(0,2) == 0) ? Vector3.left : Vector3.down;
		//10 prima dell'anello: la diagonale lo porta avanti di 10, e l'anello lo resetta quando la camera lo passa
		ZigZag z = prendi_cubo(anello(0), ruota(new Vector3(5f, 5f, -10f), k)).AddComponent<ZigZag>();
		z.direction = ruota(direction, k);
		z.distance = 10f;
		z.speed = 20f;
		z.setup(9);
	}
}
