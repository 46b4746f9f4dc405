/*
 * Spins its object about all three local axes once activate starts the coroutine. Each axis turns
 * in its own random direction until one passes 630 degrees. The rotation is then reset and the
 * component removes itself.
 */
using UnityEngine;
using System.Collections;

public class AdditionalRotation : MonoBehaviour {

    public void activate()
    {
        this.StartCoroutine("rotate");
    }
	
	IEnumerator rotate(){
		int[] dir = new int[3];
		float[] totalRot = new float[3];
		for(int i = 0; i<3; i++){
			// Random.Range(0,2) returns 0 or 1, so dir is -1 or 1.
			dir[i] = Random.Range(0,2) * 2 -1;
	        totalRot[i] = 0f;
		}
        bool finish = true;
		
        do
        {			
			for(int i=0;i<3;i++){
				totalRot[i] += dir[i] * Time.deltaTime  * 3.5f * Move.speed;
				// Multiplying by dir lets one test cover both signs. The first axis past 630 is
				// clamped, and the loop ends after this frame's rotation is applied.
				if(totalRot[i] * dir[i] > 630){
					totalRot[i] = dir[i] * 630;						
					finish = false;
				}
					
			}
			
			Vector3 temp = new Vector3(totalRot[0],totalRot[1],totalRot[2]);
			
			transform.localEulerAngles = temp;
			transform.localRotation = Quaternion.Euler(temp);
            yield return new WaitForSeconds(0.017f * Time.deltaTime);
        } while (finish && !Move.morte);
		
		if(!Move.morte){
		transform.localEulerAngles =   Vector3.zero;						
		transform.localRotation = Quaternion.identity;
		}
		
		Destroy(this);
        yield break;
    }
}
