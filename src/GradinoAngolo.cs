using UnityEngine;

/// <summary>
/// An L of five still cubes along the two walls of a random corner: the 2x2 cells opposite stay free.
/// </summary>
public class GradinoAngolo : AbstractObstacle {

	public override void invoke(){
		int k = Random.Range(0,4);
		for(int c=-1; c<=1; c++){
			cubo_fermo(ruota(new Vector3(c*5f, -5f, 0f), k));
		}
		cubo_fermo(ruota(new Vector3(-5f, 0f, 0f), k));
		cubo_fermo(ruota(new Vector3(-5f, 5f, 0f), k));
	}
}
