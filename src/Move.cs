using UnityEngine;
using System.Collections;

/// <summary>
/// The player, on Main Camera: flies down the tunnel at speed, is steered inside its cross-section
/// and dies on the first cube it touches during a run.
/// </summary>
public class Move : MonoBehaviour {
	
	public static bool play;
	public static bool morte;
	public static float speed = 5f;
	public static Vector2 accelerometer_origin;
	
	private const float limite = 7f;			//mezzo lato della sezione in cui puo stare il player
	private const float accelerazione = 1f;		//velocita guadagnata ogni secondo di corsa
	private const float sensibilita = 14f;		//mezzo g di inclinazione porta al muro
	
	Vector2 posizione;	//posizione del player nella sezione, vista dalla camera
	
	void Start () {
		speed = 5f;
	}
	
	void Update () {
		if(morte) return;
		
		if(play){
			speed += accelerazione * Time.deltaTime;
			steer();
		}
		float z = transform.position.z + speed * Time.deltaTime;
		Vector3 a = Global.rings[Global.array_index].transform.position;
		Vector3 b = Global.rings[(Global.array_index + 1) % Global.RING_NUMBER].transform.position;
		Vector3 centro = Vector3.Lerp(a, b, (z - a.z) / 10f);
		transform.position = new Vector3(centro.x, centro.y, z) + Global.tunnel.rotation * new Vector3(posizione.x, posizione.y, 0f);
	}
	
	//0 touch, 1 tilt, 2 mixed: x dal dito, y dall'inclinazione
	void steer(){
		Vector2 tilt = new Vector2(Input.acceleration.x - accelerometer_origin.x, Input.acceleration.y - accelerometer_origin.y);
		if(Menu_GUI.input_system != 1 && Input.GetMouseButton(0)){
			posizione.x = (Input.mousePosition.x / Screen.width * 2f - 1f) * limite;
			if(Menu_GUI.input_system == 0) posizione.y = (Input.mousePosition.y / Screen.height * 2f - 1f) * limite;
		}
		if(Menu_GUI.input_system == 1) posizione.x = tilt.x * sensibilita;
		if(Menu_GUI.input_system >= 1) posizione.y = tilt.y * sensibilita;
		posizione = new Vector2(Mathf.Clamp(posizione.x, -limite, limite), Mathf.Clamp(posizione.y, -limite, limite));
	}
	
	void OnTriggerEnter(Collider other){
		if(!play || morte) return;
		morte = true;
		play = false;
		Menu_GUI.manage_pre_death();
		StartCoroutine("death_animation");
	}
	
	IEnumerator death_animation(){
		float t = 0f;
		do{
			t += Time.deltaTime;
			Global.mat.SetFloat("_WhiteIndex", t);
			Global.mat2.SetFloat("_WhiteIndex", t);
			yield return new WaitForSeconds(0.017f * Time.deltaTime);
		}while(t < 1f);
		
		Menu_GUI.myself.manage_death();
		//manage_death confronta col vecchio record, quindi si salva dopo
		if((Global.current_track == TRACK.SUPERLUMINAL || Global.current_track == TRACK.MAELSTROM)
			&& Menu_GUI.punteggio > SecurePlayerPrefs.GetInt(Menu_GUI.whichScore)){
			SecurePlayerPrefs.SetInt(Menu_GUI.whichScore, Menu_GUI.punteggio);
			SecurePlayerPrefs.WriteChannel();
		}
	}
}
