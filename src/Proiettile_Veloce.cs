using UnityEngine;

/// <summary>
/// One fast projectile in a random cell.
/// </summary>
public class Proiettile_Veloce : AbstractObstacle {

	public override void invoke(){
		proiettile(new Vector3(Random.Range(-1,2)*5f, Random.Range(-1,2)*5f, 0f), 40f, 0);
	}
}
