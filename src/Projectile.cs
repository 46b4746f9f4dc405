/*
 * Once activated, moves its object toward local negative z at speed. When it falls 20 units behind
 * the camera, reset_cube sends it and its children back to the tunnel, inactive, and removes this
 * component.
 */
using UnityEngine;

public class Projectile : BaseAnimation {
	
	Transform Player;
	public float speed;
	public float distance;
	
	// Use this for initialization
	void Start () {
		Player = GameObject.Find("Main Camera").transform;
	}
	
	// Update is called once per frame
	void Update () {
	    if (Move.morte || !activate) return;

	    if (gameObject.transform.position.z < Player.localPosition.z - 20)
	    {
	        reset_cube();
	    }
	    else
	    {
	        transform.localPosition += speed * Vector3.back * Time.deltaTime;
	    }
	}
	
	public override void reset_cube(){
        // Reparenting each child takes it out of this transform. GetChild(0) then reaches the next
        // child, and the loop ends when none remain.
        while (transform.childCount > 0)
        {
            Transform gameObj = transform.GetChild(0);
            gameObj.parent = Global.tunnel;
            gameObj.gameObject.SetActive(false);
        }
        transform.parent = Global.tunnel;
        gameObject.SetActive(false);

        Destroy(this);
	}
}
