using UnityEngine;

/// <summary>
/// Two or three slow projectiles in different cells, spinning while they come towards the player.
/// </summary>
public class Proiettili_Lenti : AbstractObstacle {

	public override void invoke(){
		bool[] prese = new bool[9];
		int n = Random.Range(2,4);
		for(int i=0; i<n; i++){
			int c;
			do{
				c = Random.Range(0,9);
			} while(prese[c]);
			prese[c] = true;
			GameObject cubo = proiettile(new Vector3((c%3)*5f - 5f, (c/3)*5f - 5f, 0f), 15f, 0);
			AdditionalRotation rotazione = cubo.GetComponent<AdditionalRotation>();	//rimasta se il cubo e' stato spento mentre girava
			if(rotazione == null) rotazione = cubo.AddComponent<AdditionalRotation>();
			rotazione.activate();
		}
	}
}
