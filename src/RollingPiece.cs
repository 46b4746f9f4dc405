using UnityEngine;

/// <summary>
/// Two cubes stacked on a random wall, in a random lane, tumble towards the player ring by ring:
/// a new pivot on their front edge, with the cubes as its children, runs Rolling.
/// </summary>
public class RollingPiece : AbstractObstacle {

	public override void invoke(){
		int k = Random.Range(0,4);
		GameObject perno = new GameObject("RollingPiece");
		perno.transform.parent = anello(0);
		perno.transform.localPosition = ruota(new Vector3(Random.Range(-1,2)*5f, -7.5f, -2.5f), k);
		perno.transform.localRotation = Quaternion.Euler(0f, 0f, 90f*k);	//la parete su cui rotola
		prendi_cubo(perno.transform, new Vector3(0f, 2.5f, 2.5f));
		prendi_cubo(perno.transform, new Vector3(0f, 7.5f, 2.5f));
		perno.AddComponent<Rolling>().setup(0);
	}
}
