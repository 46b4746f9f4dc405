/*
 * Base for obstacle animations that wait a set number of ticks before they start. setup adds each
 * instance at the head of a static doubly linked list. Each activate_animation call counts delay
 * down. At zero it sets activate and unlinks the instance, and subclass Update methods move only
 * once activate is true.
 */
using UnityEngine;

abstract public class BaseAnimation : MonoBehaviour
{
    public static BaseAnimation first_of_pool = null;
    public int delay;
    public bool activate;
    public BaseAnimation next_animation_pointer;
    public BaseAnimation pointed_by;

    public void setup(int d)
    {
		// With RING_NUMBER 23, delay is d + 3. For d = 2 the animation starts on the fifth
		// activate_animation call.
		delay = d + Global.RING_NUMBER - 20;   //posticipo di un delay di 3 (numero di anelli necessario)
        insert_in_list();
    }
    public virtual void reset_cube()
    {
        gameObject.SetActive(false);
        Destroy(this);
    }
    public virtual void activate_animation()
    {
		
        delay--;
        // Only an exact hit on zero activates. A delay that starts at zero or below goes negative
        // and never triggers.
        if (delay == 0)
        {
            activate = true;
            refreshList();
        }
    }
    protected void insert_in_list()
    {
        if (!first_of_pool)
        {
            first_of_pool = this;
            next_animation_pointer = null;
        }
        else
        {
            next_animation_pointer = first_of_pool;
            first_of_pool.pointed_by = this;
            first_of_pool = this;
        } // first_of_pool dovrebbe contenere la prima animazione, ovvero quella che sta per partire
        // The new node is always the head, so it has no predecessor.
        pointed_by = null;
    }
    protected void refreshList()
    {
        //da chiamare quando l'animazione sta per iniziare, in modo da non considerarla quando bisogna fare il refresh.
        if (pointed_by && next_animation_pointer)
        {
            // Covers four cases: a middle node, the tail, the head with followers, and the only
            // node. Only the last two move first_of_pool.
            pointed_by.next_animation_pointer = next_animation_pointer;
            next_animation_pointer.pointed_by = pointed_by;
        }
        else if (pointed_by)
        {
            pointed_by.next_animation_pointer = null;
        }
        else if (next_animation_pointer)
        {
            next_animation_pointer.pointed_by = null;
            first_of_pool = next_animation_pointer;
        }
        else
        {
            first_of_pool = null;
        }
    }
}
