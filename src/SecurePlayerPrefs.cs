using System;
using UnityEngine;

/// <summary>
/// The saved preferences: one int per Keys value, kept in a single PlayerPrefs string ("channel"), the values joined by
/// commas and encrypted with DESEncryption. Nothing saved, or a save that can't be read, gives the defaults: every key
/// 0 but volume 1 (sound on).
/// </summary>
public static class SecurePlayerPrefs {
	
	const string CHANNEL = "channel";
	const string PASSWORD = "secure_player_prefs";
	
	static IEncryption cifratore = new DESEncryption();
	static int[] valori = Predefiniti();
	
	static int[] Predefiniti(){
		int[] v = new int[Enum.GetValues(typeof(Keys)).Length];
		v[(int)Keys.volume] = 1;
		return v;
	}
	
	public static void Init(){
		valori = Predefiniti();
		string testo;
		if(!cifratore.TryDecrypt(PlayerPrefs.GetString(CHANNEL), PASSWORD, out testo)) return;
		string[] parti = testo.Split(',');
		// A save from before a key was added (keys are added last) leaves the new ones at their defaults.
		if(parti.Length > valori.Length) return;
		int[] letti = Predefiniti();
		for(int i = 0; i < parti.Length; i++){
			if(!int.TryParse(parti[i], out letti[i])) return;
		}
		valori = letti;
	}
	
	public static int GetInt(Keys k){
		return valori[(int)k];
	}
	
	public static void SetInt(Keys k, int v){
		valori[(int)k] = v;
	}
	
	public static void WriteChannel(){
		PlayerPrefs.SetString(CHANNEL, cifratore.Encrypt(string.Join(",", valori), PASSWORD));
		PlayerPrefs.Save();
	}
}
