/*
 * Drives the main menu, the input and track pickers, the in-run score display and the post-death
 * screen from one MonoBehaviour whose shared state lives in static fields. Start measures the
 * screen, builds the styles and finds the child objects. Update handles the back key and
 * horizontal drag-scrolling of a row of square buttons. OnGUI draws whichever row the flags login,
 * track_selection, starting, Move.play and Move.morte select. Choosing PLAY leads through
 * inputToSelection and prepareTrack to start_sequence, whose coroutine ramps speed, colour and
 * field of view before it sets Move.play. Other scripts call AddScore during a run and
 * manage_pre_death then manage_death when it ends; these static entry points reach the instance
 * through myself, so Start must have run first.
 */
using System;
using System.Collections;
using UnityEngine;

public class Menu_GUI : MonoBehaviour
{
	/// <summary>
	/// Shared button style, built in Start from the saved colour choice; its font size scales with
	/// font_ratio.
	/// </summary>
	public static GUIStyle style;

	public Texture2D[] textures;

	/// <summary>
	/// Copy of style used only for the MAELSTROM button; it is greyed while the stored best score
	/// is under 500.
	/// </summary>
	public static GUIStyle style_gray;

	public Font gui_font;

	/// <summary>
	/// Screen width divided by 800, so every font size is set for an 800 px wide screen and scales
	/// linearly: 1.0 at 800 px, 1.5 at 1200 px.
	/// </summary>
	public static float font_ratio;

	/// <summary>
	/// Rich-text opening tag for the smaller subtitle lines inside buttons, e.g. "&lt;size=18&gt;"
	/// at 800 px.
	/// </summary>
	private string new_size;

	/// <summary>
	/// Side of every square button in pixels: a third of the width left after four margine gaps, so
	/// 232 at 800 px.
	/// </summary>
	private int larghezza_bottone_input;

	private int margine;

	private int margine_corto;

	/// <summary>
	/// True while the input-method row (TOUCH, TILT, MIXED) is shown.
	/// </summary>
	public static bool login;

	/// <summary>
	/// True while the track row is shown; inputToSelection sets it, and prepareTrack or the back
	/// key clears it.
	/// </summary>
	public static bool track_selection;

	private static GameObject score_menu;

	private static GameObject avviso;

	public static GameObject score;

	/// <summary>
	/// Score of the current run, raised by one per AddScore call and capped at 5000; Start resets
	/// it to 0.
	/// </summary>
	public static int punteggio;

	public static int rotazioni;

	public static int maelstrom_counter;

	/// <summary>
	/// Chosen control scheme: 0 touch, 1 tilt, 2 mixed, or -1 when the menu scene opens idle.
	/// </summary>
	public static int input_system;

	/// <summary>
	/// True from start_sequence until its coroutine finishes; while it is set, OnGUI draws no menu
	/// and the back key reloads the scene instead of quitting.
	/// </summary>
	public static bool starting;

	/// <summary>
	/// Set when the back key triggers a scene reload, so OnGUI stops drawing the main row in the
	/// frames before the load takes effect.
	/// </summary>
	private bool returning;

	/// <summary>
	/// Set by manage_death; until then OnGUI draws nothing in the death state.
	/// </summary>
	public static bool end_death_animation;

	private Camera player_camera;

	/// <summary>
	/// The instance that last ran Start; the static methods use it to reach per-instance layout
	/// fields.
	/// </summary>
	public static Menu_GUI myself;

	/// <summary>
	/// Pointer x at the start of the current drag; it is moved to the finger when the scroll hits
	/// an edge.
	/// </summary>
	private float inizio_drag;

	/// <summary>
	/// Pointer travel in pixels since inizio_drag; it is added to new_pos only while the button is
	/// held.
	/// </summary>
	private float drag_offset;

	/// <summary>
	/// Left x of six button slots, each one margine_corto plus one button width after the previous:
	/// 13, 258, 503, 748, 993 and 1238 at 800 px.
	/// </summary>
	private float[] posizioni_base = new float[6];

	/// <summary>
	/// Largest leftward scroll, chosen so slot 4 ends centred: 993 + 116 - 400 = 709 at 800 px.
	/// </summary>
	private float margine_sup;

	/// <summary>
	/// Leftward scroll limit on the death row; manage_pre_death and PurchaseComplete set it, and it
	/// reaches slot 5 only while the remove-ads button is shown.
	/// </summary>
	private float margine_sup_death;

	/// <summary>
	/// Largest rightward scroll, which centres slot 0: 400 - 116 - 13 = 271 at 800 px.
	/// </summary>
	private float margine_inf;

	/// <summary>
	/// Offset that centres slot 2: -503 + 400 - 116 = -219 at 800 px, which puts that button at x
	/// 284 with its middle at 400.
	/// </summary>
	private float original_menu_pos;

	/// <summary>
	/// Committed horizontal scroll offset, added to every scrolling button.
	/// </summary>
	private float new_pos;

	/// <summary>
	/// Fixed offset for the input and track rows that centres slot 1: -258 + 400 - 116 = 26 at 800
	/// px, so the three buttons sit at 39, 284 and 529.
	/// </summary>
	private float original_login_pos;

	private GameObject music_menu;

	private GameObject fade;

	private static GUITexture bar_back;

	private static GUITexture bar_score;

	private static GUITexture bar_best;

	private static GUITexture score_base;

	/// <summary>
	/// Pixel-inset geometry shared by the score and best bars; Start sets it, and AddScore and
	/// active_gui_score read it.
	/// </summary>
	private static float bar_x;

	private static float bar_y;

	private static float bar_w;

	private static float bar_h;

	/// <summary>
	/// Preference key of the best score for the current track (best for SUPERLUMINAL, best2 for
	/// MAELSTROM); start_sequence sets it.
	/// </summary>
	public static Keys whichScore;

	public Material mat;

	public Material mat2;

	/// <summary>
	/// Label of the MAELSTROM button, which carries an unlock hint while the best score is under
	/// 500.
	/// </summary>
	private string testo_maelstrom;

	private string rate_string;

	/// <summary>
	/// Tips shown under the row title; select_Text skips the first three on web builds.
	/// </summary>
	private string[] input_tips = new string[]
	{
		"Touch is highly recommended, especially at higher speeds",
		"Mixed is less intuitive then tilt, but once mastered it's better",
		"accelerometer is calibrated everytime you start a run",
		"if the game is too hard, train in the practice track",
		"if the colors disturb you, try to reduce the screen brightness",
		"speed is constantly increasing, even in the practice track"
	};

	/// <summary>
	/// Goes false once a touch has been dragged more than 20 px, so a swipe over the button row is
	/// not taken as a press. It is reset on the next press, as OnGUI reads it after Update.
	/// </summary>
	private bool click_ok = true;

	private void Start()
	{
		if (Global.web)
		{
			this.rate_string = "DOWNLOAD\n\nfor\n\nandroid";
		}
		else
		{
			this.rate_string = "RATE\n\nTHIS\n\nGAME";
		}
		this.returning = false;
		// Both shared materials get the global shader, with _Power 1 and _WhiteIndex 0, before
		// anything else draws with them.
		Global.mat = this.mat;
		Global.mat2 = this.mat2;
		Global.mat.shader = Global.shader;
		Global.mat2.shader = Global.shader;
		Global.mat.SetFloat("_Power", 1f);
		Global.mat2.SetFloat("_Power", 1f);
		Global.mat.SetFloat("_WhiteIndex", 0f);
		Global.mat2.SetFloat("_WhiteIndex", 0f);
		// These child lookups must come before every use of the static GUI objects below.
		this.fade = base.transform.FindChild("fade").gameObject;
		this.find_objects();
		this.music_menu = GameObject.Find("Social_Hub");
		Menu_GUI.active_gui_score(false);
		// myself is set here, so the static entry points must not be called before this Start has
		// run.
		Menu_GUI.myself = this;
		Menu_GUI.login = false;
		Menu_GUI.starting = false;
		// When Move.play is already true on load, as PLAY AGAIN leaves it, the run restarts at
		// once without the menu: the accelerometer is recalibrated and start_sequence runs without
		// the song fade.
		if (Move.play)
		{
			Move.accelerometer_origin = new Vector2(Input.acceleration.x, Input.acceleration.y);
			this.start_sequence(false);
		}
		else
		{
			// Otherwise the idle menu shows with no input scheme chosen.
			Menu_GUI.input_system = -1;
			AudioManager.PlaySong(Songs.menu);
		}
		Menu_GUI.end_death_animation = false;
		Menu_GUI.font_ratio = Screen.width / 800f;
		Menu_GUI.style = new GUIStyle();
		Menu_GUI.style.fontSize = (int)(20f * Menu_GUI.font_ratio);
		Menu_GUI.style.richText = true;
		Menu_GUI.style.fontStyle = FontStyle.Bold;
		Menu_GUI.style.font = this.gui_font;
		Menu_GUI.style.alignment = TextAnchor.MiddleCenter;
		this.new_size = "<size=" + (int)(18f * Menu_GUI.font_ratio) + ">";
		this.margine = Screen.width / 30;
		this.margine_corto = this.margine / 2;
		// At 800 px: margine 26, margine_corto 13, and button (800 - 104) / 3 = 232.
		this.larghezza_bottone_input = (Screen.width - this.margine * 4) / 3;
		Menu_GUI.avviso.SetActive(false);
		Menu_GUI.score.guiText.fontSize = (int)(22f * Menu_GUI.font_ratio);
		Menu_GUI.score_menu.SetActive(false);
		// The notice sits at a viewport height of (height - button) / 3.2 / height, e.g. (480 -
		// 232) / 3.2 / 480 ≈ 0.16 on an 800x480 screen, below the centred button row;
		// manage_pre_death mirrors this height above the row for score_menu.
		Menu_GUI.avviso.transform.localPosition = new Vector3(0.5f, (Screen.height - this.larghezza_bottone_input) / 3.2f / Screen.height, 0f);
		Menu_GUI.avviso.SetActive(false);
		Menu_GUI.avviso.guiText.fontSize = (int)(33f * Menu_GUI.font_ratio);
		Menu_GUI.punteggio = 0;
		Menu_GUI.rotazioni = 0;
		Menu_GUI.maelstrom_counter = 0;
		for (int j = 0; j < 6; j++)
		{
			this.posizioni_base[j] = (j + 1) * this.margine_corto + j * this.larghezza_bottone_input;
		}
		this.margine_sup = this.posizioni_base[4] + this.larghezza_bottone_input / 2 - Screen.width / 2;
		this.margine_inf = Screen.width / 2 - this.larghezza_bottone_input / 2 - this.margine_corto;
		this.original_menu_pos = -this.posizioni_base[2] + Screen.width / 2 - this.larghezza_bottone_input / 2;
		this.original_login_pos = -this.posizioni_base[1] + Screen.width / 2 - this.larghezza_bottone_input / 2;
		this.new_pos = this.original_menu_pos;
		// Keys.colore 0, 1 or 2 picks the button textures and a green, yellow or red text tint;
		// any other value leaves the style with GUIStyle defaults.
		switch (SecurePlayerPrefs.GetInt(Keys.colore))
		{
		case 0:
			Menu_GUI.style.normal.background = this.textures[0];
			Menu_GUI.style.hover.background = this.textures[1];
			Menu_GUI.style.normal.textColor = new Color(0.7f, 1f, 0.7f);
			Menu_GUI.style.hover.textColor = new Color(1f, 1f, 0.7f);
			Menu_GUI.score_menu.guiText.color = new Color(0.7f, 1f, 0.7f);
			Menu_GUI.avviso.guiText.color = new Color(0.7f, 1f, 0.7f);
			break;
		case 1:
			Menu_GUI.style.normal.background = this.textures[1];
			Menu_GUI.style.hover.background = this.textures[2];
			Menu_GUI.style.normal.textColor = new Color(1f, 1f, 0.7f);
			Menu_GUI.style.hover.textColor = new Color(1f, 0.7f, 0.7f);
			Menu_GUI.score_menu.guiText.color = new Color(1f, 1f, 0.7f);
			Menu_GUI.avviso.guiText.color = new Color(1f, 1f, 0.7f);
			break;
		case 2:
			Menu_GUI.style.normal.background = this.textures[2];
			Menu_GUI.style.hover.background = this.textures[1];
			Menu_GUI.style.normal.textColor = new Color(1f, 0.7f, 0.7f);
			Menu_GUI.style.hover.textColor = new Color(1f, 1f, 0.7f);
			Menu_GUI.score_menu.guiText.color = new Color(1f, 0.7f, 0.7f);
			Menu_GUI.avviso.guiText.color = new Color(1f, 0.7f, 0.7f);
			break;
		}
		// Copied after the colour switch, so an unlocked MAELSTROM button matches the other
		// buttons.
		Menu_GUI.style_gray = new GUIStyle(Menu_GUI.style);
		if (SecurePlayerPrefs.GetInt(Keys.best) < 500)
		{
			Menu_GUI.style_gray.normal.background = this.textures[3];
			Menu_GUI.style_gray.hover.background = this.textures[3];
			Menu_GUI.style_gray.normal.textColor = Color.gray;
			Menu_GUI.style_gray.hover.textColor = Color.gray;
			this.testo_maelstrom = "MAELSTROM\n\n\n" + this.new_size + "score 500 in\nsuperluminal\nto unlock</size>";
		}
		else
		{
			this.testo_maelstrom = "MAELSTROM";
		}
		// The border in pixels: one pixel per 400 px of width, so 2 at 800 px.
		int bordo = Screen.width / 400;
		// With the origin at the screen centre, the bar strip spans the top 3% of the height,
		// inset by bordo on each side.
		Menu_GUI.bar_x = -Screen.width / 2f + bordo;
		Menu_GUI.bar_y = Screen.height / 2f - 3f * Screen.height / 100f + bordo;
		// bar_w is the pixel width per point, so 1000 points fill the inner width: (800 - 4) /
		// 1000 = 0.796 px per point at 800 px.
		Menu_GUI.bar_w = (Screen.width - 2 * bordo) / 1000f;
		Menu_GUI.bar_h = 3f * Screen.height / 100f - 2 * bordo;
		// The backing is bordo larger than the bars on every side.
		Menu_GUI.bar_back.pixelInset = new Rect(Menu_GUI.bar_x - bordo, Menu_GUI.bar_y - bordo, Screen.width, Menu_GUI.bar_h + 2 * bordo);
		Menu_GUI.bar_score.color = new Color(0f, 1f, 0f);
		Menu_GUI.bar_best.color = new Color(1f, 0f, 0f);
		// Skipped during an immediate restart, where the start_sequence coroutine sets the colour.
		if (!Move.play)
		{
			Menu_GUI.GetSelectedColor();
		}
	}

	/// <summary>
	/// Applies the tint that matches the saved colour choice through Global.changeColor; any other
	/// value changes nothing.
	/// </summary>
	private static void GetSelectedColor()
	{
		switch (SecurePlayerPrefs.GetInt(Keys.colore))
		{
		case 0:
			Global.changeColor(Color.green);
			break;
		case 1:
			Global.changeColor(Color.yellow);
			break;
		case 2:
			Global.changeColor(Color.red);
			break;
		}
	}

	private void Update()
	{
		// Back key: from the input or track row it returns to the main row; on the idle main row
		// it quits; in any other state (running, starting or dead) it reloads through
		// LoadingScene.
		if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape))
		{
			Ad_Mob.HideTheBanner();
			if (Menu_GUI.login || Menu_GUI.track_selection)
			{
				Move.play = false;
				Menu_GUI.login = false;
				Menu_GUI.track_selection = false;
				// Resetting the scroll and the drag origin keeps the main row from jumping by a
				// stale offset.
				this.new_pos = this.original_menu_pos;
				this.drag_offset = 0f;
				this.inizio_drag = Input.mousePosition.x;
				// Fades the row title out and clears the dim overlay.
				base.StartCoroutine("gradualFade", 0);
			}
			else if (!Move.play && !Menu_GUI.starting && !Move.morte)
			{
				Application.Quit();
			}
			else
			{
				// returning stops OnGUI from drawing the main row until the load takes effect.
				this.returning = true;
				Move.play = false;
				Move.morte = false;
				Menu_GUI.login = false;
				Menu_GUI.track_selection = false;
				Application.LoadLevel("LoadingScene");
			}
		}
		// Drag-scrolling applies only to the menus on non-web builds; web builds never scroll, so
		// drag_offset stays 0 there.
		if (!Move.play && !Global.web)
		{
			if (Input.GetMouseButtonDown(0))
			{
				this.inizio_drag = Input.mousePosition.x;
				this.drag_offset = 0f;
				this.click_ok = true;
			}
			if (Input.GetMouseButton(0))
			{
				// drag_offset is measured from inizio_drag on each held frame, not accumulated.
				this.drag_offset = Input.mousePosition.x - this.inizio_drag;
				if (Mathf.Abs(this.drag_offset) > 20f)
				{
					this.click_ok = false;
				}
				float limite;
				// The death row may reach further left when the remove-ads slot exists.
				if (Move.morte)
				{
					limite = this.margine_sup_death;
				}
				else
				{
					limite = this.margine_sup;
				}
				// Clamp so that new_pos + drag_offset stays within [-limite, margine_inf]. When the
				// edge is hit, the drag restarts from the current finger position so that moving
				// back scrolls at once.
				if (-this.drag_offset - this.new_pos > limite)
				{
					// Pinned so slot 4 (or slot 5 on the death row) stays centred; at 800 px
					// new_pos becomes -709 and slot 4 lands at 993 - 709 = 284.
					this.new_pos = -limite;
					this.drag_offset = 0f;
					this.inizio_drag = Input.mousePosition.x;
				}
				else if (this.drag_offset + this.new_pos > this.margine_inf)
				{
					this.new_pos = this.margine_inf;
					this.drag_offset = 0f;
					this.inizio_drag = Input.mousePosition.x;
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				// On release the drag is folded into new_pos, so the next press starts from the
				// scrolled position.
				this.new_pos = this.drag_offset + this.new_pos;
				this.drag_offset = 0f;
			}
		}
	}

	private void OnGUI()
	{
		if (Move.play)
		{
			return;
		}
		// Death row, drawn only after manage_death sets end_death_animation.
		if (Move.morte)
		{
			if (!Menu_GUI.end_death_animation)
			{
				return;
			}
			// Maps each death button to a slot of posizioni_base. On web, EXIT, SHARE and
			// remove-ads are hidden and RATE moves to slot 3, so RETURN, PLAY AGAIN and RATE fill
			// slots 1 to 3 around the centred slot 2. The -1 entries are never indexed, because
			// !Global.web short-circuits before those buttons' rectangles are built.
			int[] death_slots;
			if (Global.web)
			{
				death_slots = new int[]
				{
					-1,
					1,
					2,
					-1,
					3,
					-1
				};
			}
			else
			{
				death_slots = new int[]
				{
					0,
					1,
					2,
					3,
					4,
					5
				};
			}
			// Buttons are chained with else if, so once one reports a press the later ones are not
			// drawn for that event; each action also needs click_ok, so a swipe that ends on a
			// button does nothing.
			if (!Global.web && GUI.Button(new Rect(this.posizioni_base[death_slots[0]] + this.drag_offset + this.new_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "EXIT", Menu_GUI.style))
			{
				if (this.click_ok)
				{
					Application.Quit();
				}
			}
			else if (GUI.Button(new Rect(this.posizioni_base[death_slots[1]] + this.drag_offset + this.new_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "RETURN\n\nTO THE\n\nMENU", Menu_GUI.style))
			{
				if (this.click_ok)
				{
					Ad_Mob.HideTheBanner();
					AudioManager.PlayEffect(Effects.click);
					// Clearing the track and Move.play makes the reloaded scene open the idle
					// menu.
					Global.current_track = TRACK.NONE;
					Move.play = false;
					Application.LoadLevel("LoadingScene");
				}
			}
			else if (GUI.Button(new Rect(this.posizioni_base[death_slots[2]] + this.drag_offset + this.new_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "PLAY\n\nAGAIN", Menu_GUI.style))
			{
				if (this.click_ok)
				{
					Ad_Mob.HideTheBanner();
					AudioManager.PlayEffect(Effects.click);
					// Move.play true makes the reloaded scene's Start restart the same track at
					// once.
					Move.play = true;
					Application.LoadLevel("LoadingScene");
				}
			}
			else if (!Global.web && GUI.Button(new Rect(this.posizioni_base[death_slots[3]] + this.drag_offset + this.new_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "SHARE\n\nON\n\nFACEBOOK", Menu_GUI.style))
			{
				if (this.click_ok)
				{
					AudioManager.PlayEffect(Effects.click);
					Facebook_Script.StandardPost();
				}
			}
			else if (GUI.Button(new Rect(this.posizioni_base[death_slots[4]] + this.drag_offset + this.new_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), this.rate_string, Menu_GUI.style))
			{
				if (this.click_ok)
				{
					AudioManager.PlayEffect(Effects.click);
					// Web builds open the store page in the top browser window through JavaScript;
					// other builds use OpenURL.
					if (Global.web)
					{
						Application.ExternalEval("window.open('https://play.google.com/store/apps/details?id=com.lannodor.deathrun3d','_top')");
					}
					else
					{
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.lannodor.deathrun3d");
					}
				}
			}
			else if (SecurePlayerPrefs.GetInt(Keys.no_ads) == 0 && !Global.web && GUI.Button(new Rect(this.posizioni_base[death_slots[5]] + this.drag_offset + this.new_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "Remove\n\nthe\n\nads", Menu_GUI.style) && this.click_ok)
			{
				AudioManager.PlayEffect(Effects.click);
				// PurchaseComplete sets no_ads to 1, which removes this button and the extra
				// scroll slot.
				Soomla.Store.StoreInventory.BuyItem("no_ads");
			}
		}
		else if (!Menu_GUI.starting)
		{
			// The input and track rows use the fixed original_login_pos and ignore dragging and
			// click_ok.
			if (Menu_GUI.login)
			{
				if (GUI.Button(new Rect(this.posizioni_base[0] + this.original_login_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "TOUCH\n\n\n" + this.new_size + "Use only\none\nfinger.</size>", Menu_GUI.style))
				{
					AudioManager.PlayEffect(Effects.click);
					this.inputToSelection(0);
				}
				else if (GUI.Button(new Rect(this.posizioni_base[1] + this.original_login_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "TILT\n\n\n" + this.new_size + "rotate\nthe\ndevice.</size>", Menu_GUI.style))
				{
					AudioManager.PlayEffect(Effects.click);
					this.inputToSelection(1);
				}
				else if (GUI.Button(new Rect(this.posizioni_base[2] + this.original_login_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "MIXED\n\n\n" + this.new_size + "L-R : touch\nand\nU-D : rotate.</size>", Menu_GUI.style))
				{
					AudioManager.PlayEffect(Effects.click);
					this.inputToSelection(2);
				}
			}
			else if (Menu_GUI.track_selection)
			{
				if (GUI.Button(new Rect(this.posizioni_base[0] + this.original_login_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "PRACTICE", Menu_GUI.style))
				{
					this.prepareTrack(TRACK.PRACTICE);
				}
				else if (GUI.Button(new Rect(this.posizioni_base[1] + this.original_login_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "SUPERLUMINAL", Menu_GUI.style))
				{
					this.prepareTrack(TRACK.SUPERLUMINAL);
				}
				else if (GUI.Button(new Rect(this.posizioni_base[2] + this.original_login_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), this.testo_maelstrom, Menu_GUI.style_gray) && SecurePlayerPrefs.GetInt(Keys.best) >= 500)
				{
					// MAELSTROM is drawn in style_gray and starts only once the stored best is at
					// least 500; below that, a press does nothing.
					this.prepareTrack(TRACK.MAELSTROM);
				}
			}
			else if (!this.returning)
			{
				// Main row. On web, ABOUT moves to slot 3 and ACHIEVEMENTS and LEADERBOARD are
				// hidden, which leaves SETTINGS, PLAY and ABOUT in slots 1 to 3 with PLAY centred.
				int[] menu_slots;
				if (Global.web)
				{
					menu_slots = new int[]
					{
						3,
						1,
						2
					};
				}
				else
				{
					menu_slots = new int[]
					{
						0,
						1,
						2
					};
				}
				if (GUI.Button(new Rect(this.posizioni_base[menu_slots[0]] + this.drag_offset + this.new_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "ABOUT", Menu_GUI.style))
				{
					if (this.click_ok)
					{
						AudioManager.PlayEffect(Effects.click);
						Application.LoadLevel("AboutScene");
					}
				}
				else if (GUI.Button(new Rect(this.posizioni_base[menu_slots[1]] + this.drag_offset + this.new_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "SETTINGS", Menu_GUI.style))
				{
					if (this.click_ok)
					{
						AudioManager.PlayEffect(Effects.click);
						Application.LoadLevel("SettingsScene");
					}
				}
				else if (GUI.Button(new Rect(this.posizioni_base[menu_slots[2]] + this.drag_offset + this.new_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "PLAY", Menu_GUI.style))
				{
					if (this.click_ok)
					{
						AudioManager.PlayEffect(Effects.click);
						Ad_Mob.ShowTheBanner();
						// The overlay starts fully transparent; gradualFade(1) below darkens it to
						// alpha 0.5 behind the next row.
						this.fade.SetActive(true);
						this.fade.guiTexture.color = new Color(0f, 0f, 0f, 0f);
						// Stored value 0 shows the input row on non-web builds and picks touch on
						// web; 1 picks touch on non-web and tilt on web; 2 picks tilt and 3 picks
						// mixed on both.
						switch (SecurePlayerPrefs.GetInt(Keys.input))
						{
						case 0:
							if (Global.web)
							{
								this.inputToSelection(0);
							}
							else
							{
								Menu_GUI.login = true;
								Menu_GUI.score_menu.guiText.text = this.select_Text(false);
							}
							break;
						case 1:
							if (Global.web)
							{
								this.inputToSelection(1);
							}
							else
							{
								this.inputToSelection(0);
							}
							break;
						case 2:
							this.inputToSelection(1);
							break;
						case 3:
							this.inputToSelection(2);
							break;
						}
						base.StartCoroutine("gradualFade", 1);
					}
				}
				else if (!Global.web && GUI.Button(new Rect(this.posizioni_base[3] + this.drag_offset + this.new_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "ACHIEVEMENTS", Menu_GUI.style))
				{
					if (this.click_ok)
					{
						AudioManager.PlayEffect(Effects.click);
						Social.ShowAchievementsUI();
					}
				}
				else if (!Global.web && GUI.Button(new Rect(this.posizioni_base[4] + this.drag_offset + this.new_pos, Screen.height / 2 - this.larghezza_bottone_input / 2, this.larghezza_bottone_input, this.larghezza_bottone_input), "LEADERBOARD", Menu_GUI.style) && this.click_ok)
				{
					AudioManager.PlayEffect(Effects.click);
					// Reports the stored best, then opens the leaderboard only if the report
					// succeeded; otherwise it shows a toast.
					Social.ReportScore(SecurePlayerPrefs.GetInt(Keys.best), "YOUR_LEADERBOARD_ID", delegate(bool success)
					{
						if (success)
						{
							Social.ShowLeaderboardUI();
						}
						else
						{
							GestoreAndroid.Toast("The leaderboard is not currently available", true);
						}
					});
				}
			}
		}
	}

	/// <summary>
	/// Records the chosen scheme, shows the banner, switches OnGUI from the input row to the track
	/// row and sets the title to SELECT TRACK with a fresh tip.
	/// </summary>
	private void inputToSelection(int i)
	{
		Ad_Mob.ShowTheBanner();
		Menu_GUI.input_system = i;
		Menu_GUI.login = false;
		Menu_GUI.track_selection = true;
		Menu_GUI.score_menu.guiText.text = this.select_Text(true);
	}

	/// <summary>
	/// Builds the row title, SELECT TRACK when t is true and SELECT INPUT otherwise, followed by a
	/// random tip in a smaller font (15 at 800 px). Random.Range with ints excludes the upper
	/// bound, so the index runs from first_tip to 5: all six tips, or the last three on web.
	/// </summary>
	private string select_Text(bool t)
	{
		int first_tip;
		if (Global.web)
		{
			first_tip = 3;
		}
		else
		{
			first_tip = 0;
		}
		return ((!t) ? "SELECT INPUT" : "SELECT TRACK") + "<size=" + (int)(15f * Menu_GUI.font_ratio) + ">\n\n\nTip: " + this.input_tips[UnityEngine.Random.Range(first_tip, this.input_tips.Length)] + "</size>";
	}

	/// <summary>
	/// Order matters: the track row is hidden, the accelerometer origin is captured at the moment
	/// of choice, and the title fades out. Global.current_track is set before start_sequence, which
	/// reads it to pick the score key, colours and speeds.
	/// </summary>
	private void prepareTrack(TRACK c)
	{
		AudioManager.PlayEffect(Effects.click);
		Menu_GUI.track_selection = false;
		this.adaptAccelerometer();
		base.StartCoroutine("gradualFade", 0);
		Ad_Mob.HideTheBanner();
		Global.current_track = c;
		this.start_sequence(true);
	}

	/// <summary>
	/// Tilt calibrates both axes to the current device pose; mixed calibrates only y, because
	/// left-right comes from touch; touch leaves the origin unchanged.
	/// </summary>
	private void adaptAccelerometer()
	{
		if (Menu_GUI.input_system == 1)
		{
			Move.accelerometer_origin = new Vector2(Input.acceleration.x, Input.acceleration.y);
		}
		else if (Menu_GUI.input_system == 2)
		{
			Move.accelerometer_origin = new Vector2(0f, Input.acceleration.y);
		}
	}

	/// <summary>
	/// Called when a run ends, before the death animation. It hides the in-run score and enlarges
	/// the title text. It places that text at 1 minus the notice height (≈0.84 on an 800x480
	/// screen), swaps the song for the death effect and sets how far the death row may scroll.
	/// </summary>
	public static void manage_pre_death()
	{
		Menu_GUI.active_gui_score(false);
		Menu_GUI.score_menu.guiText.fontSize = (int)(33f * Menu_GUI.font_ratio);
		Menu_GUI.score_menu.transform.localPosition = new Vector3(0.5f, 1f - (Screen.height - Menu_GUI.myself.larghezza_bottone_input) / 3.2f / Screen.height, 0f);
		AudioManager.StopSong();
		AudioManager.PlayEffect(Effects.death);
		if (!Global.web && SecurePlayerPrefs.GetInt(Keys.no_ads) == 0)
		{
			// The banner shows only after runs under 500 points, and only when ads are enabled on
			// non-web builds.
			if (Menu_GUI.punteggio < 500)
			{
				Ad_Mob.ShowTheBanner();
			}
			// Extends the limit so slot 5, the remove-ads button, can be centred: 1238 + 116 - 400
			// = 954 at 800 px.
			Menu_GUI.myself.margine_sup_death = Menu_GUI.myself.posizioni_base[5] + Menu_GUI.myself.larghezza_bottone_input / 2 - Screen.width / 2;
		}
		else
		{
			Menu_GUI.myself.margine_sup_death = Menu_GUI.myself.margine_sup;
		}
	}

	/// <summary>
	/// Called when the death animation ends. It enables the death row in OnGUI and rescrolls it so
	/// slot 2 (PLAY AGAIN) is centred. It shows both texts at full opacity and fills them in by
	/// track. A record needs the score to be strictly greater than the stored best for whichScore;
	/// NONE leaves the texts unchanged.
	/// </summary>
	public void manage_death()
	{
		Menu_GUI.end_death_animation = true;
		this.new_pos = this.original_menu_pos;
		this.drag_offset = 0f;
		this.inizio_drag = Input.mousePosition.x;
		Menu_GUI.avviso.SetActive(true);
		Menu_GUI.score_menu.SetActive(true);
		Color color = Menu_GUI.score_menu.guiText.color;
		// Alpha is forced to 1 because gradualFade may have left the title transparent.
		Menu_GUI.score_menu.guiText.color = new Color(color.r, color.g, color.b, 1f);
		if (Global.current_track == TRACK.SUPERLUMINAL || Global.current_track == TRACK.MAELSTROM)
		{
			if (Menu_GUI.punteggio > SecurePlayerPrefs.GetInt(Menu_GUI.whichScore))
			{
				Menu_GUI.avviso.guiText.text = "NEW RECORD";
			}
			else
			{
				Menu_GUI.avviso.guiText.text = "BEST: " + SecurePlayerPrefs.GetInt(Menu_GUI.whichScore);
			}
			Menu_GUI.score_menu.guiText.text = "SCORE: " + Menu_GUI.punteggio;
		}
		else if (Global.current_track == TRACK.PRACTICE)
		{
			Menu_GUI.score_menu.guiText.text = "PRACTICE SESSION";
			Menu_GUI.avviso.guiText.text = "COMPLETED";
		}
	}

	/// <summary>
	/// Adds one point per call during SUPERLUMINAL or MAELSTROM, capped at 5000, and updates
	/// whichever display Keys.bar selects.
	/// </summary>
	public static void AddScore()
	{
		if (Global.current_track == TRACK.PRACTICE)
		{
			return;
		}
		Menu_GUI.punteggio = ((Menu_GUI.punteggio >= 5000) ? 5000 : (Menu_GUI.punteggio + 1));
		if (SecurePlayerPrefs.GetInt(Keys.bar) == 0)
		{
			// The green bar turns red when it reaches the stored best and yellow at 1000 points,
			// and these colours persist for the rest of the run. A stored best of 0 is never
			// matched, because the first call already makes the score 1.
			if (Menu_GUI.punteggio == SecurePlayerPrefs.GetInt(Menu_GUI.whichScore))
			{
				Menu_GUI.bar_score.color = new Color(1f, 0f, 0f);
			}
			if (Menu_GUI.punteggio == 1000)
			{
				Menu_GUI.bar_score.color = new Color(1f, 1f, 0f);
			}
			// The width grows by bar_w per point, e.g. 500 points gives 398 px at 800 px.
			Menu_GUI.bar_score.pixelInset = new Rect(Menu_GUI.bar_x, Menu_GUI.bar_y, Menu_GUI.bar_w * Menu_GUI.punteggio, Menu_GUI.bar_h);
		}
		else if (SecurePlayerPrefs.GetInt(Keys.bar) == 1)
		{
			// The best shown is the larger of the stored best and the current score.
			if (Menu_GUI.punteggio < SecurePlayerPrefs.GetInt(Menu_GUI.whichScore))
			{
				Menu_GUI.score.guiText.text = "Score: " + Menu_GUI.punteggio + "\nBest: " + SecurePlayerPrefs.GetInt(Menu_GUI.whichScore);
			}
			else
			{
				Menu_GUI.score.guiText.text = "Score: " + Menu_GUI.punteggio + "\nBest: " + Menu_GUI.punteggio;
			}
		}
	}

	/// <summary>
	/// Prepares the tunnel, marks the menu as starting and resets Ring.counter. It then picks, by
	/// track, the best-score key, the target tint and whether the score display shows. It scrolls
	/// back and runs the ramp coroutine. whichScore is set before active_gui_score(true), because
	/// that call sizes the best bar from it.
	/// </summary>
	public void start_sequence(bool fade)
	{
		Global.tunnel.gameObject.GetComponent<Tunnel>().adaptToTheTrack();
		Menu_GUI.starting = true;
		Ring.counter = 0;
		Color b_colour = Color.black;
		if (Global.current_track == TRACK.SUPERLUMINAL)
		{
			Menu_GUI.whichScore = Keys.best;
			b_colour = Color.green;
			Menu_GUI.active_gui_score(true);
		}
		else if (Global.current_track == TRACK.MAELSTROM)
		{
			Menu_GUI.whichScore = Keys.best2;
			Menu_GUI.active_gui_score(true);
			b_colour = TunnelRotation.randomColor();
		}
		else if (Global.current_track == TRACK.PRACTICE)
		{
			Menu_GUI.active_gui_score(false);
			b_colour = Color.cyan;
		}
		this.new_pos = this.original_menu_pos;
		base.StartCoroutine(this.start_sequence_coroutine(fade, b_colour));
	}

	/// <summary>
	/// Over about half a second (total gains 2 × deltaTime per step), it lerps speed from 5, field
	/// of view from 60 and the material colour from its current value towards the track's values.
	/// When fade is true it also fades the menu song to silence. Only after that does it start the
	/// track song and set Move.play, so a run never begins mid-ramp.
	/// </summary>
	private IEnumerator start_sequence_coroutine(bool fade, Color b)
	{
		Color a = Global.mat2.color;
		float temp_volume = 0f;
		// With fade false, temp_volume stays 0, so the song volume is held at 0 throughout the
		// ramp.
		if (fade)
		{
			temp_volume = AudioManager.GetSongVolume();
		}
		int starting_speed = 0;
		int starting_fow = 0;
		// Scored tracks start faster and wider (speed 60, or 67 on web, at 100 degrees) than
		// practice (30, or 45 on web, at 75 degrees).
		if (Global.current_track == TRACK.SUPERLUMINAL || Global.current_track == TRACK.MAELSTROM)
		{
			if (Global.web)
			{
				starting_speed = 67;
			}
			else
			{
				starting_speed = 60;
			}
			starting_fow = 100;
		}
		else if (Global.current_track == TRACK.PRACTICE)
		{
			if (Global.web)
			{
				starting_speed = 45;
			}
			else
			{
				starting_speed = 30;
			}
			starting_fow = 75;
		}
		float total = 0f;
		do
		{
			total += Time.deltaTime * 2f;
			// Clamping to exactly 1 makes the last step land on the targets and ends the loop.
			if (total > 1f)
			{
				total = 1f;
			}
			Move.speed = Mathf.Lerp(5f, starting_speed, total);
			Global.changeFullColor(Color.Lerp(a, b, total));
			this.player_camera.fieldOfView = Mathf.Lerp(60f, starting_fow, total);
			AudioManager.SetSongVolume(Mathf.Lerp(temp_volume, 0f, total));
			yield return new WaitForSeconds(0.017f * Time.deltaTime);
		}
		while (total < 1f);
		switch (Global.current_track)
		{
		case TRACK.PRACTICE:
			AudioManager.PlaySong(Songs.practice);
			break;
		case TRACK.MAELSTROM:
			AudioManager.PlaySong(Songs.maelstrom);
			break;
		case TRACK.SUPERLUMINAL:
			AudioManager.PlaySong(Songs.superluminal);
			break;
		}
		// Sets the Social_Hub object's audio source back to full volume.
		this.music_menu.audio.volume = 1f;
		Move.play = true;
		Menu_GUI.starting = false;
		yield break;
	}

	/// <summary>
	/// Shows or hides the in-run score according to Keys.bar: 0 uses the best and score bars, 1
	/// uses the text with its backing panel, and any other value hides both. Showing the bars sizes
	/// the best bar from whichScore and empties the score bar; showing the text resets it to a
	/// score of 0.
	/// </summary>
	private static void active_gui_score(bool b)
	{
		if (SecurePlayerPrefs.GetInt(Keys.bar) == 0)
		{
			Menu_GUI.bar_score.gameObject.SetActive(b);
			Menu_GUI.bar_best.gameObject.SetActive(b);
			Menu_GUI.bar_back.gameObject.SetActive(b);
			Menu_GUI.score.SetActive(false);
			Menu_GUI.score_base.gameObject.SetActive(false);
			if (b)
			{
				Menu_GUI.bar_best.pixelInset = new Rect(Menu_GUI.bar_x, Menu_GUI.bar_y, Menu_GUI.bar_w * SecurePlayerPrefs.GetInt(Menu_GUI.whichScore), Menu_GUI.bar_h);
				Menu_GUI.bar_score.pixelInset = new Rect(Menu_GUI.bar_x, Menu_GUI.bar_y, 0f, Menu_GUI.bar_h);
			}
		}
		else if (SecurePlayerPrefs.GetInt(Keys.bar) == 1)
		{
			Menu_GUI.score.SetActive(b);
			Menu_GUI.score_base.gameObject.SetActive(b);
			Menu_GUI.bar_score.gameObject.SetActive(false);
			Menu_GUI.bar_best.gameObject.SetActive(false);
			Menu_GUI.bar_back.gameObject.SetActive(false);
			if (b)
			{
				Menu_GUI.score.guiText.text = "Score: 0\nBest: " + SecurePlayerPrefs.GetInt(Menu_GUI.whichScore);
			}
			Menu_GUI.score_base.gameObject.SetActive(b);
			// Fixed viewport placement of the text panel near the top-left corner.
			Menu_GUI.score_base.gameObject.transform.localScale = new Vector3(0.2f, 0.111111112f, 1f);
			Menu_GUI.score_base.gameObject.transform.position = new Vector3(0.1f, 0.9444444f, 1f);
			Menu_GUI.score.gameObject.transform.position = new Vector3(0f, 0.9444444f, 2f);
			Menu_GUI.bar_score.gameObject.SetActive(false);
			Menu_GUI.bar_best.gameObject.SetActive(false);
			Menu_GUI.bar_back.gameObject.SetActive(false);
		}
		else
		{
			Menu_GUI.score.SetActive(false);
			Menu_GUI.score_base.gameObject.SetActive(false);
			Menu_GUI.bar_score.gameObject.SetActive(false);
			Menu_GUI.bar_best.gameObject.SetActive(false);
			Menu_GUI.bar_back.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Must run before any other method uses these statics.
	/// </summary>
	private void find_objects()
	{
		Menu_GUI.bar_back = base.transform.FindChild("bar_back").guiTexture;
		Menu_GUI.bar_score = base.transform.FindChild("bar_score").guiTexture;
		Menu_GUI.bar_best = base.transform.FindChild("bar_best").guiTexture;
		this.player_camera = GameObject.Find("Main Camera").camera;
		Menu_GUI.score_base = base.transform.FindChild("Score_base").guiTexture;
		Menu_GUI.score = base.transform.FindChild("Score").gameObject;
		Menu_GUI.score_menu = base.transform.FindChild("ScoreMenu").gameObject;
		Menu_GUI.avviso = base.transform.FindChild("Avviso").gameObject;
	}

	/// <summary>
	/// Persists no_ads as 1 and writes it out, which hides the remove-ads button. The scroll is
	/// reset and the death limit shrinks back to margine_sup, so the row cannot stay scrolled past
	/// the last remaining button.
	/// </summary>
	public static void PurchaseComplete()
	{
		SecurePlayerPrefs.SetInt(Keys.no_ads, 1);
		SecurePlayerPrefs.WriteChannel();
		Menu_GUI.myself.new_pos = Menu_GUI.myself.original_menu_pos;
		Menu_GUI.myself.margine_sup_death = Menu_GUI.myself.margine_sup;
		Menu_GUI.myself.drag_offset = 0f;
	}

	/// <summary>
	/// Fades the row title and the dim overlay together over about 0.2 s (tot gains 5 × deltaTime
	/// per step). dir 1 fades the title in from alpha 0 and the overlay from 0 to 0.5; dir 0 fades
	/// the title out and the overlay from 0.5 to 0, then hides the title. The title is first moved
	/// to a viewport height of 0.87 at size 40 (at 800 px).
	/// </summary>
	private IEnumerator gradualFade(int dir)
	{
		float f = dir / 2f;
		Menu_GUI.score_menu.SetActive(true);
		Menu_GUI.score_menu.transform.position = new Vector3(0.5f, 0.87f, 1f);
		Menu_GUI.score_menu.guiText.fontSize = (int)(40f * Menu_GUI.font_ratio);
		Color temp = Menu_GUI.score_menu.guiText.color;
		Color a = new Color(temp.r, temp.g, temp.b, 1 - dir);
		Color b = new Color(temp.r, temp.g, temp.b, dir);
		Color a2 = new Color(0f, 0f, 0f, 0.5f - f);
		Color b2 = new Color(0f, 0f, 0f, f);
		float tot = 0f;
		do
		{
			tot += Time.deltaTime * 5f;
			if (tot > 1f)
			{
				tot = 1f;
			}
			this.fade.guiTexture.color = Color.Lerp(a2, b2, tot);
			Menu_GUI.score_menu.guiText.color = Color.Lerp(a, b, tot);
			yield return new WaitForSeconds(0.017f * Time.deltaTime);
		}
		while (tot < 1f);
		if (dir == 0)
		{
			Menu_GUI.score_menu.SetActive(false);
		}
		yield break;
	}
}
