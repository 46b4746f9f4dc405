/*
 * Once activated, moves its object from its start position along direction at speed and holds it
 * at distance from the start.
 */
using UnityEngine;

public class LinearTranslation : BaseAnimation {
	
	Vector3 partenza;
	public Vector3 direction;
	public float speed;
	public float distance;
	Transform Player;
	
	
	// Use this for initialization
	void Start () {
		partenza = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
	    if (Move.morte || !activate) return;

        float d = Vector3.Distance(partenza, transform.localPosition);
	    if (d > distance)
	    {
	        // An overshoot snaps to exactly distance along direction. With a unit direction, later
	        // frames measure d equal to distance and the object stops.
	        transform.localPosition = partenza + direction*distance;
	    }
		else if(d < distance)
	    {
			transform.localPosition += speed * direction * Time.deltaTime;
	    }
	}
}
