using UnityEngine;

/// <summary>
/// Moves like LinearTranslation but in legs. When the object sits exactly at its target distance,
/// round 0 starts a leg of length sqrt(300), about 17.32, toward the parent's z axis and along +z.
/// Round 1 then starts a 10-unit leg along the original direction. After that it holds still.
/// </summary>
public class ZigZag : BaseAnimation {
	
	Vector3 partenza;
	public Vector3 direction;
	public float speed;
	public int round;

	public float distance;
	Transform Player;
	
	Vector3 startingDir;
	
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
	        transform.localPosition = partenza + direction * distance;
	    }
		else if(d < distance)
	    {
			transform.localPosition += speed * direction * Time.deltaTime;
	    }
		
		//ho raggiunto il termine del percorso
		else if(d == distance){
			if(round==0){
				partenza = transform.localPosition;
				distance = Mathf.Sqrt(300f);
				startingDir = direction;
				// The leg points from the current x and y toward zero while moving along +z. From
				// partenza (10, 0, 0), the direction is (-10, 0, 5) normalized.
				direction = Vector3.Normalize(new Vector3(-partenza.x,-partenza.y,5f));
				round++;
			}else if(round==1){
				partenza = transform.localPosition;
				distance = 10f;
				direction = startingDir;
				round++;
			}
		}
	    
	}
}
