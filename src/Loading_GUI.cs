/*
 * Shows a scaled LOADING text in the color saved in preferences. It loads GameScene once 0.1
 * seconds have passed.
 */
using UnityEngine;

public class Loading_GUI : MonoBehaviour {

    Color[] colori = { new Color(0.5f, 1f, 0.5f), new Color(1f, 1, 0.5f), new Color(1f, 0.4f, 0.4f) };
    float font_ratio;
	
	float minidelay;
	float initial_time;
	
	// Use this for initialization
	void Start () {
		
		// Sizes scale with screen width from a 500-pixel base. On a 1000-pixel screen font_ratio
		// is 2 and the font size is 80.
		font_ratio = Screen.width/500.0f;
		gameObject.transform.localScale = new Vector2(font_ratio, font_ratio);
        gameObject.guiText.richText = enabled;
		// The colore preference must be 0, 1 or 2 to index colori.
		gameObject.guiText.color = colori[SecurePlayerPrefs.GetInt(Keys.colore)];
		gameObject.guiText.text = "<size=" + (int)(font_ratio*40) + ">LOADING...</size>";
		gameObject.transform.position = new Vector2(0.5f,0.57f);
		initial_time = Time.time;
		minidelay = 0.1f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(initial_time + minidelay < Time.time){
			Application.LoadLevel("GameScene");
		}
		
	}
}
