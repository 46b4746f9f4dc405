using UnityEngine;

/// <summary>
/// Three fast projectiles side by side, filling a random row or column.
/// </summary>
public class Tre_In_Fila : AbstractObstacle {

	public override void invoke(){
		int k = Random.Range(0,2);	//0 riga, 1 colonna
		float fila = Random.Range(-1,2)*5f;
		for(int c=-1; c<=1; c++){
			proiettile(ruota(new Vector3(c*5f, fila, 0f), k), 40f, 0);
		}
	}
}
