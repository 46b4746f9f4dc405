/*
 * Rolls its object toward negative z in 10-unit steps once activated. The first active Update
 * starts a coroutine that turns the object about its local x axis at 240 degrees per second. At
 * each quarter turn it moves back 10 units and undoes the turn.
 */
using UnityEngine;
using System.Collections;

public class Rolling : BaseAnimation {
	
    public Vector3 current_ring;
    Transform Player;
	
	bool is_started;
	
	void Update () {
        if (Move.morte || !activate || is_started) return;

        // is_started keeps the coroutine from starting more than once.
        is_started = true;
        this.StartCoroutine("rolling_coroutine");
    }
	
	IEnumerator rolling_coroutine(){
		current_ring = transform.parent.transform.position;
        float rot = 0f;
        float totalRot = 0f;
		
        do
        {
            rot = -Time.deltaTime * 240;
                totalRot += rot;
            if (totalRot < -90)
            {
					// Example: at -85 degrees, a -10 step makes totalRot -95, so rot becomes -5.
					// The +90 and -5 turns return the object to its starting orientation, 10 units
					// further back.
					rot =  rot- totalRot -90;
					current_ring += Vector3.back*10;
					transform.Rotate(Vector3.right, 90, Space.Self);					
					totalRot = 0;
					
					transform.position += Vector3.back*10;
				
            }
            transform.Rotate(Vector3.right, rot, Space.Self);
			
            yield return new WaitForSeconds(0.017f * Time.deltaTime);
        } while (!Move.morte);
	}
	
    public override void reset_cube()
    {
		// Expects at least two children. Both go back to the tunnel, inactive and unrotated,
		// before this object is destroyed.
		Transform[] children = {transform.GetChild(0), transform.GetChild(1)};
        foreach (Transform gameObj in children)
        {
            gameObj.parent = Global.tunnel;
            gameObj.gameObject.SetActive(false);
            gameObj.localRotation = Quaternion.identity;
            gameObj.localEulerAngles = Vector3.zero;
        }
        Destroy(this);
		
		Destroy(gameObject);

    }
}
