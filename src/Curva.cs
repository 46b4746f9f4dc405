using UnityEngine;

/// <summary>
/// No cube: the next 3 to 6 rings laid are shifted by one unit each towards a random side.
/// </summary>
public class Curva : AbstractObstacle {

	public override void invoke(){
		Global.direzione_curva = ruota(Vector3.right, Random.Range(0,4));
		Global.lunghezza_curva = Random.Range(3,7);
	}
}
