using UnityEngine;

/// <summary>
/// The eight cells round the middle one are filled, and their cubes slide back into the walls (a
/// corner's into either of its two) when the player is 6 rings away. The middle cell stays free.
/// </summary>
public class Pezzi_Che_Rientrano : AbstractObstacle {

	public override void invoke(){
		for(int k=0; k<4; k++){
			cubo_che_trasla(ruota(new Vector3(0f, -5f, 0f), k), ruota(Vector3.down, k), 5f, 10f, 13);
			Vector3 muro = (Random.Range(0,2) == 0) ? Vector3.down : Vector3.left;
			cubo_che_trasla(ruota(new Vector3(-5f, -5f, 0f), k), ruota(muro, k), 5f, 10f, 13);
		}
	}
}
