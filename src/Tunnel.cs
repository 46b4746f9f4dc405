/*
 * Builds the tunnel's rings and a pool of inactive cubes, then spawns obstacles on a timer. Start
 * creates the objects and hands the pool to AbstractObstacle, and adaptToTheTrack must then choose
 * the obstacle set, delay table and obstacle count for the current track. Each Update that runs
 * while alive, playing and past the wait invokes the pending obstacle, draws the next one at
 * random and sets Global.after_delay from the table, plus rotation or practice time.
 */
using UnityEngine;
using System;

public class Tunnel : MonoBehaviour{
	private const int numero_cubi_di_riserva = 20;		//numero di cubi che preinstanzio
	private const int NUMERO_OSTACOLI_0 = 9;
	private const int NUMERO_OSTACOLI_1 = 9;
	public GameObject ring_prefab;
	public GameObject cube_prefab;
	private delegate void Del();
	private GameObject[]     cubi_di_riserva;	//wrappa gli ostacoli generati
	/// <summary>
	/// Obstacles for the current track, indexed like the rows and columns of delay_matrix; filled
	/// by setupFunctionDictionary.
	/// </summary>
	private AbstractObstacle[]    dictionary;
	/// <summary>
	/// Drawn with the int Random.Range, whose upper bound is exclusive, so it stays below
	/// numero_ostacoli.
	/// </summary>
	public static  int pending_animation;
	private int[,] delay_matrix;
	/// <summary>
	/// Static, so it keeps its value across Tunnel instances and scene loads until adaptToTheTrack
	/// sets it.
	/// </summary>
	private static int numero_ostacoli = 0;

	/* he first row are the delay compute from the AbstractObstacle after its startAnimation
		works vice versa considering the left column -> a1 is the time that must elapse before the next vendpoint
		can start its animation
		time is computed in s/8
	*/
	private int[,] delay_matrix_0 = {
		{4,2,3,6,10,3,7,5,3},
		{4,2,2,6,10,3,6,6,3},
		{4,3,4,6,10,4,8,7,4},
		{8,7,9,8,12,9,10,12,9},
		{0,0,3,0,3 ,2,3,4,2},
		{4,3,5,6,12,4,7,7,4},
		{4,3,4,6,10,4,8,6,4},
		{4,3,4,6,10,4,8,5,4},
		{4,3,4,6,10,4,7,6,3}
	};

	/// <summary>
	/// Delay table used on MAELSTROM, read the same way as delay_matrix_0.
	/// </summary>
	private int[,] delay_matrix_1 = {
		{3,3,3,3,9,3,3,3,7},
		{3,3,3,3,10,3,3,3,8},
		{3,3,3,3,9,3,3,3,7},
		{3,3,3,3,9,3,3,3,7},
		{0,4,3,4,3 ,3,4,4,3},
		{3,3,3,3,9,3,3,3,7},
		{3,3,3,3,10,3,3,3,8},
		{3,3,3,3,10,3,3,3,9},
		{2,3,3,3,7 ,3,3,3,3}
	};
	/// <summary>
	/// Rotation delay per MAELSTROM obstacle: passed to TunnelRotation for the obstacle just
	/// invoked and doubled into the wait for the next one.
	/// </summary>
	private int[] rot_delays = new int[]{0,0,0,0,2,0,0,0,2};
	/// <summary>
	/// Extra wait added on PRACTICE for the next obstacle; for example, next index 3 adds 4 to
	/// after_delay.
	/// </summary>
	private int[] practice_delays = new int[]{1,1,1,4,4,1,1,1,1};

	void Start () {
		Global.tunnel = this.transform;	//the others can access from an accessible field
		// Static fields outlive a scene reload, so the counters and the death flag are cleared
		// before the new run.
		reset_static_variables();
		Global.rings = new GameObject[Global.RING_NUMBER];
		cubi_di_riserva = new GameObject[numero_cubi_di_riserva];
		for(int i=0; i<Global.RING_NUMBER; i++){
			// Rings sit 10 units apart along z: ring i is placed at z = 10*i.
			Global.rings[i] = Instantiate(ring_prefab, Vector3.forward*10*i, Quaternion.identity) as GameObject;
		}
		for(int i=0; i<numero_cubi_di_riserva; i++){
			cubi_di_riserva[i] = Instantiate(cube_prefab, Vector3.zero, Quaternion.identity) as GameObject;
			cubi_di_riserva[i].transform.parent = transform;			  //wrappa i cubi che ho generato
			cubi_di_riserva[i].SetActive(false);
		}
		// The pool is handed to AbstractObstacle once, before any obstacle object is created.
		AbstractObstacle.setUp(cubi_di_riserva);
	}

	/// <summary>
	/// Must run after Global.current_track is set and before Update spawns, since Update indexes
	/// dictionary and delay_matrix. For NONE neither branch runs, numero_ostacoli keeps its
	/// previous value and dictionary becomes null.
	/// </summary>
	public void adaptToTheTrack(){
		if(Global.current_track == TRACK.SUPERLUMINAL || Global.current_track == TRACK.PRACTICE){
			delay_matrix = delay_matrix_0;
			numero_ostacoli = NUMERO_OSTACOLI_0;
		} else if(Global.current_track == TRACK.MAELSTROM){
			// Only MAELSTROM adds a TunnelRotation, sized to the same pool count, which Update
			// later drives.
			this.gameObject.AddComponent<TunnelRotation>();
			Global.tunnelRotation = GetComponent<TunnelRotation>();
			Global.tunnelRotation.setup(numero_cubi_di_riserva);
			delay_matrix = delay_matrix_1;
			numero_ostacoli = NUMERO_OSTACOLI_1;
		}
		dictionary = setupFunctionDictionary();
		pending_animation = UnityEngine.Random.Range(0,numero_ostacoli);
	}

	void Update () {
		// Spawns only while alive and playing, once the wait has fallen below zero and no curve is
		// still running.
		if(!Move.morte && Move.play && Global.after_delay < 0 && Global.lunghezza_curva <= 0){
			dictionary[pending_animation].invoke();
			//qui calcolo il tempo di attesa
			int pa = pending_animation;
			pending_animation = UnityEngine.Random.Range(0,numero_ostacoli);
			Global.after_delay = delay_matrix[pa,pending_animation];
			if(Global.current_track == TRACK.MAELSTROM){
				// One draw in three adds a rotation; within that, one in five plus canMaelstromGo
				// picks the longer maelstrom. Example: pa 4, next 8 on delay_matrix_1 gives 3, and
				// a queued rotation adds 3 + 2*2 = 7, so 10.
				if(UnityEngine.Random.Range(0,3) == 0){
					if(UnityEngine.Random.Range(0,5) == 0 && Global.tunnelRotation.canMaelstromGo()){
						Global.tunnelRotation.maelstrom(rot_delays[pa]);
						Global.after_delay += 8 + rot_delays[pending_animation]*2;
						Debug.Log(Global.after_delay);
					} else{
						Global.tunnelRotation.addRotationInQueue(rot_delays[pa]);
						Global.after_delay += 3 + rot_delays[pending_animation]*2;
					}
				}
			}else if(Global.current_track == TRACK.PRACTICE){
				Global.after_delay += practice_delays[pending_animation];
			}
		}
	}


	/// <summary>
	/// Allocates a fresh array of numero_ostacoli slots and fills it for the track; any other
	/// track, such as NONE, gets null.
	/// </summary>
	private AbstractObstacle[] setupFunctionDictionary(){
		dictionary = new AbstractObstacle[numero_ostacoli];
		if(Global.current_track == TRACK.SUPERLUMINAL || Global.current_track == TRACK.PRACTICE){
			dic1();
			return dictionary;
		} else if(Global.current_track == TRACK.MAELSTROM){
			dic2();
			return dictionary;
		}
		return null;
	}

	/// <summary>
	/// Index order matches delay_matrix_0 and practice_delays, which Update indexes with the same
	/// numbers.
	/// </summary>
	private void dic1(){
		dictionary[0] = new Scaletta();
		dictionary[1] = new Pezzo_Che_Sporge();
		dictionary[2] = new Pezzo_Che_Rientra();
		dictionary[3] = new Proiettili_Lenti();
		dictionary[4] = new Proiettile_Veloce();
		dictionary[5] = new Curva();
		dictionary[6] = new Croce();
		dictionary[7] = new Rotatore();
		dictionary[8] = new Gradino();
	}
	/// <summary>
	/// Index order must match the rows and columns of delay_matrix_1 and rot_delays.
	/// </summary>
	private void dic2(){
		dictionary[0] = new Colonna_Che_Sporge();
		dictionary[1] = new Criss_Cross();
		dictionary[2] = new Gradino();
		dictionary[3] = new Pezzo_Centrale();
		dictionary[4] = new Tre_In_Fila();
		dictionary[5] = new GradinoAngolo();
		dictionary[6] = new Pezzi_Che_Rientrano();
		dictionary[7] = new ZigZagPiece();
		dictionary[8] = new RollingPiece();
	}

	/// <summary>
	/// Clears the shared spawn counters and the death flag; Start calls it before building
	/// anything.
	/// </summary>
	public static void reset_static_variables(){
		Global.array_index = 0;
		Global.after_delay = 0;
		Global.lunghezza_curva = 0;
		Move.morte = false;
	}
}
