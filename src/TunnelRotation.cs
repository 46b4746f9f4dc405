/*
 * Rotates the whole tunnel about the current ring's centre when scheduled turns come due, and
 * blends the shared color as it turns. addRotationInQueue and maelstrom take ring indices and
 * store them as tick counts. Each activate_animation call counts down the current turn, the
 * six-slot queue and any maelstrom countdown. A normal 90-degree turn starts from Update once
 * activate is set and Global.is_rotating is clear. A faster 630-degree maelstrom turn starts as
 * soon as its countdown ends.
 */
using System.Collections;
using UnityEngine;

public class TunnelRotation : BaseAnimation
{
    int tot = 0;
    int indice_array = -1;
    int indice_lettura = 0;
	static int indice_colori = 0;
    int maelstrom_index = -1;
    static Color[] colori = new Color[]{Color.red, Color.magenta, Color.blue, Color.white, Color.cyan, Color.green, Color.yellow};
	int[] queue = {-1,-1,-1,-1,-1,-1};

	// Use this for initialization
    void Start()
    {
        indice_lettura = 0;
        indice_array = -1;
    }
	
	public static Color randomColor(){
		// Saves the chosen index so the next turn blends from the returned color.
		indice_colori = Random.Range(0, colori.Length);
		return colori[indice_colori];
		
	}
	
	// Update is called once per frame
	void Update () {
	    if (Move.morte || !activate || Global.is_rotating) return;

        Global.is_rotating = true;
        StartCoroutine("rotate_coroutine", false);
        activate = false;
    }
    public override void activate_animation()
    {
        tot--;
        // maelstrom_index counts down on its own and is -1 when idle. At zero it starts a
        // maelstrom turn at once, without waiting for Update or activate.
        if (maelstrom_index >= 0)
        {
            maelstrom_index--;
            if (maelstrom_index == 0)
            {
                Global.is_rotating = true;
                StartCoroutine("rotate_coroutine", true);
                maelstrom_index = -1;
            }
        }
		decrement();
        // Queued values count down along with tot, so a slot already holds the ticks left when it
        // is read. An entry stored as 23 - 20 = 3 that waited 2 ticks is read as 1.
        if (tot == 0)
        {
            if (queue[indice_lettura] != 0)
            {
                tot = queue[indice_lettura];
                indice_lettura = (indice_lettura + 1) % 6;	//ogni indice puè andare da 0 a 5
            }
            else
            {
                reset_cube();
            }
            activate = true;
        }
    }
	
	void decrement(){
		for (int i=0; i<6;i++){
			if(queue[i] > 0)
				queue[i]--;
		}
	}
	
	public bool canMaelstromGo(){
		return (maelstrom_index <0) ? true:false;
	}

    public void addRotationInQueue(int i)
    {
        // A negative tot means no countdown is running, so the new event goes straight into tot.
        // Otherwise it takes the next of six circular slots and overwrites the oldest after six
        // pending entries.
        if (tot < 0)
		{
			tot = Global.RING_NUMBER - i;
		}
		else
		{
			indice_array = (indice_array + 1) % 6;	//ogni indice puè andare da 0 a 5
			queue[indice_array] = Global.RING_NUMBER - i;
		}

    }

    public void maelstrom(int i)
    {
        maelstrom_index = Global.RING_NUMBER - i;
    }

    IEnumerator rotate_coroutine(bool is_mael)
    {
        int dir = UnityEngine.Random.Range(0, 2) * 2 - 1; //-1 o 1
        Color start_color = colori[indice_colori];
        // Adding colori.Length before the modulo keeps the index non-negative. From 0 with dir -1,
        // the index becomes (0 - 1 + 7) % 7 = 6.
        indice_colori = (indice_colori + dir + colori.Length) % colori.Length; //incremento l'indice

        Color end_color = colori[indice_colori];
        float rot = 0f;  	//rotazione ad ogni frame in questa chiamata alla funzione. deltaRotazione
		
        float actual_rotation = 0f; //rotazione complessiva in questa chiamata alla funzione.
        int total_rotation = is_mael ? 630 : 90;	//in gradi
        int speed_rot = is_mael ? 10 : 4;
        // The pivot is the x and y of the player's current ring, at z 0.
        Vector3 center_of_rotation = new Vector3(Global.rings[Global.array_index].transform.position.x, Global.rings[Global.array_index].transform.position.y, 0f);
        do
        {
            rot = dir * Time.deltaTime * speed_rot * Move.speed;
			
            actual_rotation += rot;
            // Example: with dir -1 and total 90, once actual_rotation reaches -92, rot is cut by
            // the 2-degree excess so the tunnel stops at exactly -90.
            if ((actual_rotation * dir) > total_rotation)//se la rotazione eccede, riadatto rot.
            {
                rot = rot - (actual_rotation - (total_rotation * dir));
                transform.RotateAround(center_of_rotation, Vector3.forward, rot);
                break;
            }
            transform.RotateAround(center_of_rotation, Vector3.forward, rot);

			Color actual_color = Color.Lerp(start_color, end_color, (actual_rotation * dir) / total_rotation);
			Global.changeColor(actual_color);
            Menu_GUI.score.guiText.color = actual_color;
            yield return new WaitForSeconds(0.017f * Time.deltaTime);
        } while (!Move.morte);

        // If the player dies mid-turn, the loop ends early, but the flag is still cleared and the
        // counters still go up.
        Global.is_rotating = false;
        Menu_GUI.rotazioni++;
        // speed_rot is 10 only for maelstrom turns.
        if (speed_rot == 10) Menu_GUI.maelstrom_counter++;

    }
    /// <summary>
    /// The empty override keeps the base reset from deactivating and destroying the tunnel when a
    /// queue slot reads 0.
    /// </summary>
    public override void reset_cube()
    {
    }
}
