using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One obstacle pattern: invoke lays it on the farthest ring with cubes taken from the pool.
/// In a ring's space the cells are at x, y in {-5, 0, 5}; +-10 is inside a wall.
/// </summary>
public abstract class AbstractObstacle {

	private static List<GameObject> cubi;	//i cubi preinstanziati dal Tunnel, piu' quelli aggiunti dopo

	public static void setUp(GameObject[] cubes){
		cubi = new List<GameObject>(cubes);
	}

	public abstract void invoke();

	/// <summary>
	/// The farthest ring (back 0), or the ring that many rings nearer to the player.
	/// </summary>
	protected static Transform anello(int back){
		return Global.rings[(Global.array_index + Global.RING_NUMBER - 1 - back) % Global.RING_NUMBER].transform;
	}

	/// <summary>
	/// Takes an inactive cube from the pool (instantiating another into the pool when none is free),
	/// activates it and places it at pos in the space of parent.
	/// </summary>
	protected static GameObject prendi_cubo(Transform parent, Vector3 pos){
		GameObject cubo = null;
		foreach(GameObject c in cubi){
			if(!c.activeSelf){
				cubo = c;
				break;
			}
		}
		if(cubo == null){
			//il prefab e non un cubo del pool, che porterebbe con se' i suoi script
			cubo = Object.Instantiate(Global.tunnel.GetComponent<Tunnel>().cube_prefab, Vector3.zero, Quaternion.identity) as GameObject;
			cubo.transform.parent = Global.tunnel;
			cubi.Add(cubo);
		}
		cubo.SetActive(true);
		cubo.transform.parent = parent;			//il parent mantiene la posizione globale, quindi la locale va dopo
		cubo.transform.localPosition = pos;
		cubo.transform.localRotation = Quaternion.identity;
		return cubo;
	}

	/// <summary>
	/// p turned by k quarter turns about z (anticlockwise: right goes to up).
	/// </summary>
	protected static Vector3 ruota(Vector3 p, int k){
		for(int i=0; i<k; i++){
			p = new Vector3(-p.y, p.x, p.z);
		}
		return p;
	}

	protected static GameObject cubo_fermo(Vector3 pos){
		GameObject cubo = prendi_cubo(anello(0), pos);
		cubo.AddComponent<Stay>();
		return cubo;
	}

	protected static GameObject cubo_che_trasla(Vector3 pos, Vector3 direction, float distance, float speed, int delay){
		GameObject cubo = prendi_cubo(anello(0), pos);
		LinearTranslation t = cubo.AddComponent<LinearTranslation>();
		t.direction = direction;
		t.distance = distance;
		t.speed = speed;
		t.setup(delay);
		return cubo;
	}

	protected static GameObject proiettile(Vector3 pos, float speed, int delay){
		GameObject cubo = prendi_cubo(anello(0), pos);
		Projectile p = cubo.AddComponent<Projectile>();
		p.speed = speed;
		p.setup(delay);
		return cubo;
	}
}
