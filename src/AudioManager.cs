/*
 * Plays music and sound effects through two AudioSource components on one object: the first
 * carries songs and the second carries short effects. The first Awake copies the inspector clips
 * and sources into static fields. After that, the static methods work from any script. Play and
 * stop calls do nothing unless the volume preference equals 1.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	
	public AudioClip imenu;
	public AudioClip isuperluminal;
	public AudioClip ipractice;
	public AudioClip imaelstrom;
	public AudioClip iclick;
	public AudioClip ideath;
	
	static AudioClip superluminal;
	static AudioClip practice;
	static AudioClip maelstrom;
	static AudioClip click;
	static AudioClip death;
	
	static AudioClip menu = null;
		
	static AudioSource source1;
	static AudioSource source2;

    /// <summary>
    /// Set by the first Awake. Later instances leave the static clips and sources as they are.
    /// </summary>
    static bool audio_active = false;

	// Use this for initialization
	void Awake () {
        if (!audio_active)
        {
            audio_active = true;
            menu = imenu;
            superluminal = isuperluminal;
            click = iclick;
            practice = ipractice;
            maelstrom = imaelstrom;
            death = ideath;
            // The object needs at least two AudioSource components. Index 0 plays songs and index
            // 1 plays effects.
            source1 = gameObject.GetComponents<AudioSource>()[0];
            source2 = gameObject.GetComponents<AudioSource>()[1];
        }
    }
	
	void Start () {
		
	}
	
	void Update () {
	}
	
	
	
	public static void PlaySong(Songs s){//menu, superluminal
		
		if(SecurePlayerPrefs.GetInt(Keys.volume) == 1){ //se puo riprodurre i suoni
			
			switch(s){
				case Songs.menu:
					source1.clip = menu;	
					break;
				case Songs.practice:
					source1.clip = practice;	
					break;
				case Songs.maelstrom:
					source1.clip = maelstrom;
					break;
				case Songs.superluminal:
					source1.clip = superluminal;
					break;
			}
			
			
			if(!source1.isPlaying) source1.Play();
			source1.volume = 1f;
			
			
		}
	}
	public static void PlayEffect(Effects s){//esplosione, click
		
		if(SecurePlayerPrefs.GetInt(Keys.volume) == 1){ //se puo riprodurre i suoni
			
			if(s == Effects.click){
				source2.clip = click;
			}else{//death
				source2.clip = death;
			}
			source2.Play();
			source2.volume = 1f;
			
		}
	
	}
	public static void StopSong(){
		
		if(SecurePlayerPrefs.GetInt(Keys.volume) == 1){ //se puo riprodurre i suoni
			if(source1.isPlaying)source1.Stop();
		}
	
	}
	public static void StopEffects(Songs s){
		
		if(SecurePlayerPrefs.GetInt(Keys.volume) == 1){ //se puo riprodurre i suoni	
			if(source2.isPlaying)source2.Stop();
		}
	}
	
	/// <summary>
	/// The volume setters and getters skip the preference check and use the sources directly, so
	/// Awake must have run first.
	/// </summary>
	public static void SetSongVolume(float f){
		source1.volume = f;
	}
	public static void SetEffectVolume(float f){
		source2.volume = f;
	}
	public static float GetSongVolume(){
		return source1.volume;
	}
	public static float GetEffectVolume(){
		return source2.volume;
	}
}
