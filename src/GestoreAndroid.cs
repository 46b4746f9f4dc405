using UnityEngine;

public static class GestoreAndroid {

	public static void Toast(string testo, bool is_long){
	}
}
