/*
 * Register files a builder for each scene name with Engine, which runs it after clearing the old
 * scene, so every object made here belongs to the new scene. LoadingScene makes Social_Hub,
 * holding the sound and service scripts, and the Loading text. GameScene makes the tunnel with its
 * prefabs, Main Camera under it and the GUI objects.
 */
using UnityEngine;

/// <summary>
/// The game's two scenes, built as the editor would hold them: their objects, names, components,
/// children, prefabs and public fields. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("LoadingScene", LoadingScene);
		Engine.AddScene("GameScene", GameScene);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static void LoadingScene()
	{
		GameObject hub = new GameObject("Social_Hub");
		// Two sources are added; Program.Show reports only the first as the song.
		hub.AddComponent<AudioSource>();
		hub.AddComponent<AudioSource>();
		AudioManager audio = hub.AddComponent<AudioManager>();
		audio.imenu = new AudioClip("imenu");
		audio.isuperluminal = new AudioClip("isuperluminal");
		audio.ipractice = new AudioClip("ipractice");
		audio.imaelstrom = new AudioClip("imaelstrom");
		audio.iclick = new AudioClip("iclick");
		audio.ideath = new AudioClip("ideath");
		hub.AddComponent<Ad_Mob>();
		hub.AddComponent<AdMobPlugin>();
		hub.AddComponent<AdMobPlugin>();
		hub.AddComponent<Facebook_Script>();
		hub.AddComponent<Google_Play>();

		GameObject loading = new GameObject("Loading");
		loading.AddComponent<GUIText>();
		loading.AddComponent<Loading_GUI>();
	}

	static void GameScene()
	{
		GameObject tunnel = new GameObject("Tunnel");
		Tunnel t = tunnel.AddComponent<Tunnel>();
		// Engine.Prefab takes the object out of the scene list, so it runs no scripts and serves
		// only as a template for Instantiate.
		t.ring_prefab = Engine.Prefab(new GameObject("Ring"));
		t.ring_prefab.AddComponent<Ring>();
		t.cube_prefab = Engine.Prefab(new GameObject("Cube"));
		// Size 5 equals the spacing of ring cells, and Overlaps compares strictly, so cubes in
		// neighbouring cells do not trigger each other.
		t.cube_prefab.AddComponent<BoxCollider>().size = new Vector3(5f, 5f, 5f);

		// Ring and Show find the player by the name Main Camera; its BoxCollider lets Triggers
		// send OnTriggerEnter to Move.
		GameObject camera = Child(tunnel, "Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<BoxCollider>();
		camera.AddComponent<Move>();

		GameObject gui = new GameObject("GUI");
		Menu_GUI menu = gui.AddComponent<Menu_GUI>();
		menu.textures = new Texture2D[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
		menu.gui_font = new Font();
		menu.mat = new Material(Shader.Find("Custom/s_cube"));
		menu.mat2 = new Material(Shader.Find("Custom/s_flat"));
		// Show prints the widths of the textures whose names start with bar_.
		foreach (string name in new string[] { "fade", "bar_back", "bar_score", "bar_best", "Score_base" })
			Child(gui, name).AddComponent<GUITexture>();
		foreach (string name in new string[] { "Score", "ScoreMenu", "Avviso" })
			Child(gui, name).AddComponent<GUIText>();
	}
}
