using UnityEngine;

/// <summary>
/// A still cube in the middle cell.
/// </summary>
public class Pezzo_Centrale : AbstractObstacle {

	public override void invoke(){
		cubo_fermo(Vector3.zero);
	}
}
