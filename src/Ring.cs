using UnityEngine;

/// <summary>
/// A ring of the tunnel. Once the player has passed it, it hands its pieces back and moves 10 in
/// front of the farthest ring, and the tunnel counts one ring more.
/// </summary>
public class Ring : MonoBehaviour {
	
	public static int counter;
	Transform Player;
	
	void Start () {
		Player = GameObject.Find("Main Camera").transform;
	}
	
	void Update () {
		if(Player.position.z < transform.position.z + 10f) return;
		
		Transform[] pezzi = new Transform[transform.childCount];
		for(int i = 0; i < pezzi.Length; i++) pezzi[i] = transform.GetChild(i);
		foreach(Transform t in pezzi) t.gameObject.SendMessage("reset_cube");
		
		Vector3 curva = Vector3.zero;
		if(Global.lunghezza_curva > 0){
			curva = Global.direzione_curva;
			Global.lunghezza_curva--;
		}
		transform.position = Global.rings[(Global.array_index + Global.RING_NUMBER - 1) % Global.RING_NUMBER].transform.position + Vector3.forward * 10f + curva;
		
		Global.array_index = (Global.array_index + 1) % Global.RING_NUMBER;
		Global.after_delay--;
		BaseAnimation a = BaseAnimation.first_of_pool;
		while(a){
			BaseAnimation next = a.next_animation_pointer;	//una animazione attivata esce dalla lista
			a.activate_animation();
			a = next;
		}
		counter++;
		if(Move.play) Menu_GUI.AddScore();
	}
}
