using UnityEngine;

/// <summary>
/// One cube, or two on opposite sides, running round the edge one way or the other from when the
/// player is 12 rings away. The middle cell stays free.
/// </summary>
public class Rotatore : AbstractObstacle {

	public override void invoke(){
		short verso = (short)(Random.Range(0,2)*2 - 1);	//-1 orario, 1 antiorario
		int direction = Random.Range(0,4);
		int n = Random.Range(1,3);
		for(int i=0; i<n; i++){
			Rotation r = prendi_cubo(anello(0), Vector3.zero).AddComponent<Rotation>();	//Rotation.Start lo mette nel suo angolo
			r.speed = 20f;
			r.verso = verso;
			r.direction = (short)((direction + 2*i) % 4);
			r.setup(7);
		}
	}
}
