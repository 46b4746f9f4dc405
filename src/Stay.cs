using UnityEngine;

public class Stay : MonoBehaviour {
	
	/// <summary>
	/// Returns its object to the tunnel, inactive, and removes this component.
	/// </summary>
	public virtual void reset_cube(){
		
		transform.parent = Global.tunnel.transform;
        gameObject.SetActive(false);
	
        Destroy(this);
	}
}
