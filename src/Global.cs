using UnityEngine;

/// <summary>
/// Kinds of level element. MAX_DEFINED follows SMASH_ATTACK (26), so it equals 27, the count of the
/// kinds before it.
/// </summary>
public enum TYPE_OF_ELEMENT {

	RABBIT,                 //0
    ARROW,                  //1
    P,                      //2
    H,                      //3
    T,                      //4
    BOARD,                  //5
    TRAP,                   //6
    THRONE,                 //7
    PISTON5,                //8
    PISTON3,                //9
    ABYSS,                  //10
    GRID,                   //11
    SPZ,                    //12
    PARALLEL_OBSTACLES,     //13
    FARFALLE,               //14
    TWIST,                  //15
    SWING,                  //16
    MINE,                   //17
    UFO,                     //18
    HOLES,                   //19
	ANALYZE,                 //20
	BOXTRAVELLINGS,			//21
    STOP_GO,
    HANDS,
    RAIN_DOROTEO,
    RAIN_ANELLI,
    SMASH_ATTACK,
    
	MAX_DEFINED
}

public static class Global {
	
	/// <summary>
	/// BaseAnimation.setup and TunnelRotation use this to turn ring positions into tick counts.
	/// </summary>
	public const int RING_NUMBER = 23;

    public static Material mat { get; set; }

    public static Material mat2 { get; set; }

    public static TRACK current_track { get; set; }

    public static Transform tunnel { get; set; }

    public static TunnelRotation tunnelRotation { get; set; }

    public static Shader shader { get; set; }

    public static bool web { get; set; }

    public static Shader shader_0 { get; set; }

    public static Shader shader_1 { get; set; }

    public static int array_index { get; set; }   // indica il levello a cui si trova il player

    public static int after_delay { get; set; } //come fosse un contatore, per modificare i passaggi dei cambi di direzione

    public static Vector3 direzione_curva { get; set; }

    public static int lunghezza_curva { get; set; }

    public static bool is_rotating { get; set; }

    public static GameObject[] rings { get; set; }

    /// <summary>
    /// Holds the game's shared state in static properties: materials, shaders, track, tunnel,
    /// rings, level index and curve data. Other scripts read and write these values directly. The
    /// static constructor sets defaults the first time Global is used. It looks up two custom
    /// shaders, starts with the first as current, and sets web to true and no track. The color
    /// methods tint both materials, and changeFullColor also recolors the score text.
    /// </summary>
    static Global()
    {
		//costruttore
		array_index = 0;
		after_delay = 0;
		direzione_curva = Vector3.zero;
		lunghezza_curva = 0;
		is_rotating = false;
		shader_0 = Shader.Find("Custom/s_cube");
		shader_1 = Shader.Find("Custom/s_flat");
		shader = shader_0;
		current_track = TRACK.NONE;
		// web starts true, so Ad_Mob takes the Kongregate path until this is set false.
		web = true;
    }
    public static void changeColor(Color c)
    {
        // mat and mat2 have no default, so they must be assigned before either color method runs.
        mat.SetColor("_Color", c);
        mat2.SetColor("_Color", c);
    }

    public static void changeFullColor(Color c)
    {
        mat.SetColor("_Color", c);
        mat2.SetColor("_Color", c);
        Menu_GUI.score.guiText.color = c;
    }
}
