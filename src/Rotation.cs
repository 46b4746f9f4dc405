/*
 * Once activated, moves its object around the edges of a 10 by 10 square centred on its parent's
 * origin. Start puts it at the corner where its first side begins. Update steps along direction at
 * speed, clamps at the edge and turns onto the next side as set by verso.
 */
using UnityEngine;

public class Rotation : BaseAnimation
{
    Transform Player;
    public float speed;
    public short verso; //-1 orario, 1 antiorario
    public short direction; //0 per il basso, 1 per sinistra, 2 per l'alto, 3 per destra
    public float distance;
    Vector3 initPos;
    public AudioClip music;

    // Use this for initialization
    void Start()
    {
        // Each start corner gives a full 10-unit first side. For verso 1 and direction 0, the
        // object starts at (5,5) and moves down to (5,-5).
        if (verso == 1)	//antiorario
            switch (direction)
            {
                case 0:
                    transform.localPosition = new Vector3(5f, 5f, 0.0f);
                    break;
                case 1:
                    transform.localPosition = new Vector3(5f, -5f, 0.0f);
                    break;
                case 2:
                    transform.localPosition = new Vector3(-5f, -5f, 0.0f);
                    break;
                case 3:
                    transform.localPosition = new Vector3(-5f, 5f, 0.0f);
                    break;
            }
        else
		//verso orario	
            switch (direction)
            {
                case 0:
                    transform.localPosition = new Vector3(-5f, 5f, 0.0f);
                    break;
                case 1:
                    transform.localPosition = new Vector3(5f, 5f, 0.0f);
                    break;
                case 2:
                    transform.localPosition = new Vector3(5f, -5f, 0.0f);
                    break;
                case 3:
                    transform.localPosition = new Vector3(-5f, -5f, 0.0f);
                    break;
            }
    }
    // Update is called once per frame
    void Update()
    {
        if (Move.morte || !activate) return;

        // A direction outside 0 to 3 leaves nextPos at zero, so the object jumps to the parent
        // origin.
        Vector3 nextPos = Vector3.zero;
        switch (direction)
        {
            case 0: //in basso
                nextPos = transform.localPosition + Time.deltaTime * speed * Vector3.down;

                // Movement past the edge is dropped: the position is clamped to the corner and the
                // new direction applies from the next frame.
                if (nextPos.y < -5f)	//se supera il limite
                {
                    nextPos = new Vector3(nextPos.x, -5f, 0f);
                    // With verso 1 the directions run 0, 1, 2, 3, 0. With verso -1, adding 4 keeps
                    // the sum non-negative, so 0 becomes 3, then 2, 1, 0.
                    direction = (short)((direction + 4 + verso) % 4);

                }
                break;
            case 1: //a sinistra
                nextPos = transform.localPosition + Time.deltaTime * speed * Vector3.left;

                if (nextPos.x < -5f)
                {
                    nextPos = new Vector3(-5f, nextPos.y, 0f);
                    direction = (short)((direction + 4 + verso) % 4);

                }
                break;
            case 2: //in alto
                nextPos = transform.localPosition + Time.deltaTime * speed * Vector3.up;

                if (nextPos.y > 5f)
                {
                    nextPos = new Vector3(nextPos.x, 5f, 0f);
                    direction = (short)((direction + 4 + verso) % 4);
                }
                break;
            case 3: //a destra
                nextPos = transform.localPosition + Time.deltaTime * speed * Vector3.right;

                if (nextPos.x > 5f)
                {
                    nextPos = new Vector3(5f, nextPos.y, 0f);
                    direction = (short)((direction + 4 + verso) % 4);
                }
                break;
            default:
                break;
        }
        transform.localPosition = nextPos;
    }
    public override void reset_cube()
    {
        // Reparenting each child to the tunnel empties this transform until GetChild(0) has
        // nothing left to return. The object then goes back to the tunnel, inactive, and the
        // component is removed.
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
