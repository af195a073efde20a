// The example's part of Unity: it lays out the objects of scene 0 (menu and board) and scene 1
// (timed mode) as the scripts expect them, with blank placeholder art, and binds the clips' events.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Board names piece i + 1 after entry i, so the turquoise start is piece 1 and the blue start
	/// is piece 6.
	/// </summary>
	public static string[] Colours = { "turquoise", "red", "purple", "orange", "green", "blue" };
	/// <summary>
	/// There is one tint for each entry of Colours, in the same order. The board, Global_move and
	/// the menu's number buttons share the array.
	/// </summary>
	static Color32[] tints = {
		new Color32 (71, 187, 175, 255), new Color32 (236, 100, 111, 255), new Color32 (163, 106, 195, 255),
		new Color32 (238, 137, 46, 255), new Color32 (100, 193, 82, 255), new Color32 (82, 142, 193, 255)
	};

	/// <summary>
	/// This must run before Engine.LoadScene, which looks the builder up by build index in
	/// Engine.scenes.
	/// </summary>
	public static void Register ()
	{
		Engine.scenes [0] = Menu;
		Engine.scenes [1] = Timed;
	}

	/// <summary>
	/// Cell n stands in column (n-1)/10 and row (n-1)%10, rows going down and odd columns half a row
	/// lower, so that exactly a cell's six neighbours pass the controllers' test. Cell 0 stands apart.
	/// </summary>
	public static Vector3 CellPosition (int n)
	{
		// The formula below does not place cell 0. With n = 0, C# division and remainder truncate
		// toward zero and would give column 0 and row -1, so cell 0 is placed by hand.
		if (n == 0)
			return new Vector3 (-2.4f, -4.7f, 0);
		int column = (n - 1) / 10, row = (n - 1) % 10;
		// Columns step 0.52 apart and rows 0.6, with odd columns 0.3 lower. For n = 12, column 1
		// and row 1 give x = -1.04 and y = 2.85 - 0.6 - 0.3 = 1.95. The 0.5 hit boxes of
		// neighbouring columns sit 0.52 apart and rows sit 0.6 apart, so no two cells overlap and
		// a point hits at most one cell.
		return new Vector3 ((column - 3) * 0.52f, 2.85f - row * 0.6f - column % 2 * 0.3f, 0);
	}

	static GameObject Make (string name, Vector3 position, GameObject parent = null)
	{
		GameObject go = new GameObject (name);
		// The parent is set before the position, and the parent setter keeps the world position,
		// so the given position is the world position under any parent.
		go.transform.parent = parent?.transform;
		go.transform.position = position;
		return go;
	}

	static Sprite Art (string name) => new Sprite { name = name };

	static SpriteRenderer Renderer (string name, Vector3 position = new Vector3 (), GameObject parent = null)
	{
		SpriteRenderer renderer = Make (name, position, parent).AddComponent<SpriteRenderer> ();
		renderer.sprite = Art (name);
		return renderer;
	}

	static GameObject Collider (GameObject go, float size)
	{
		go.AddComponent<BoxCollider2D> ().size = new Vector2 (size, size);
		return go;
	}

	/// <summary>
	/// A 0.4 square hit box; Physics2D.Raycast picks the first active object in scene order whose
	/// collider covers the point.
	/// </summary>
	static GameObject Button (string name, float x, float y) => Collider (Renderer (name, new Vector3 (x, y, 0)).gameObject, 0.4f);

	static void Camera ()
	{
		GameObject camera = Make ("Main Camera", new Vector3 (0, 0, -10));
		// Camera.main finds the camera by this tag, and Program's taps and drags convert points
		// through it.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
	}

	static GUIText Text (string name)
	{
		return Make (name, new Vector3 ()).AddComponent<GUIText> ();
	}

	static T[] Many<T> (int count, System.Func<int, T> make)
	{
		T[] all = new T[count];
		for (int i = 0; i < count; i++)
			all [i] = make (i);
		return all;
	}

	/// <summary>A panel prefab whose clip calls Dest a few seconds after it appears.</summary>
	static GameObject Panel<T> (string name) where T : MonoBehaviour, new()
	{
		// Prefab takes the panel out of the scene first, so the script and clip added next sit on
		// a template that only its copies run.
		GameObject panel = Engine.Prefab (Make (name, new Vector3 ()));
		panel.AddComponent<T> ();
		// The empty clip name is the entry clip, which Engine starts on a live Animator's first
		// frame. Each copy therefore calls Dest three seconds after it enters the scene.
		panel.AddComponent<Animator> ().Bind ("", 3f, "Dest");
		return panel;
	}

	/// <summary>The 71 cells under root, with start_levels and its piece prefabs numbered as its comment says.</summary>
	static void Board (GameObject root)
	{
		start_levels board = root.AddComponent<start_levels> ();
		// Index n of prefabs is cell n, laid out by CellPosition and parented to root, so the
		// cells leave the scene with root when root is made a prefab.
		board.prefabs = Many (71, n => {
			GameObject cell = Collider (Renderer ("cell " + n, CellPosition (n), root).gameObject, 0.5f);
			cell.tag = "Grid";
			return cell;
		});
		board.line = Many (11, i => Renderer ("piece " + i).gameObject);
		// Slots 0 and 8 both carry the start piece name, so the board text marks either one as
		// '*'.
		board.line [0].name = board.line [8].name = "start piece";
		for (int i = 1; i <= 6; i++)
			board.line [i].name = Colours [i - 1] + " start";
		Collider (board.line [7], 0.5f).name = "end";
		board.line [9].name = "blocker";
		GameObject tunnel = Collider (board.line [10], 0.5f);
		tunnel.name = "tunnel";
		tunnel.tag = "Tunel";
		// The four arms are children of the tunnel, so the Prefab call below takes them out of the
		// scene with it, and Instantiate copies them along.
		tunnel.AddComponent<TunelScripts> ().lineTunel = Many (4, i => Renderer ("arm " + (i + 1), new Vector3 (), tunnel));
		// The pieces have no parent, so each one is made a prefab on its own.
		foreach (GameObject piece in board.line)
			Engine.Prefab (piece);
		board.ColorHex = tints;
		board.Startsprite = Many (10, i => Art ("start sprite " + i));
	}

	/// <summary>What both scenes hold: Global_move, the six controllers, the sound, Play Games and the ad.</summary>
	static void Common ()
	{
		Global_move move = Renderer ("Global_move").gameObject.AddComponent<Global_move> ();
		move.ColorClick = tints;
		Make ("turquoise", new Vector3 ()).AddComponent<TurqСontreoller> ().Lines = Engine.Prefab (Renderer ("turquoise line").gameObject);
		Make ("red", new Vector3 ()).AddComponent<RedСontreoller> ().Lines = Engine.Prefab (Renderer ("red line").gameObject);
		Make ("purple", new Vector3 ()).AddComponent<PurpleСontreoller> ().Lines = Engine.Prefab (Renderer ("purple line").gameObject);
		Make ("orange", new Vector3 ()).AddComponent<OrangeСontreoller> ().Lines = Engine.Prefab (Renderer ("orange line").gameObject);
		Make ("green", new Vector3 ()).AddComponent<GreenСontreoller> ().Lines = Engine.Prefab (Renderer ("green line").gameObject);
		Make ("blue", new Vector3 ()).AddComponent<BlueСontreoller> ().Lines = Engine.Prefab (Renderer ("blue line").gameObject);
		GameObject sound = Make ("SoundScript", new Vector3 ());
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<SoundScript> ().Puck = new AudioClip { name = "Puck" };
		Make ("MyGoogleServise", new Vector3 ()).AddComponent<MyGoogleServise> ();
		Make ("AdmobVNTISInterstitialObject", new Vector3 ()).AddComponent<AdmobVNTIS_Interstitial> ();
	}

	/// <summary>Scene 0: the menu, its buttons and the board.</summary>
	public static void Menu ()
	{
		Camera ();
		GameObject menuObject = Make ("menu", new Vector3 ());
		MenuButton menu = menuObject.AddComponent<MenuButton> ();
		Animator animator = menuObject.AddComponent<Animator> ();
		// The menu's entry clip calls AnimStart half a second in. Setting Play to 2 or 0 later
		// queues ClearLine at 0.1 s and ClearGame at 0.5 s; other values of Play queue nothing.
		animator.Bind ("", 0.5f, "AnimStart");
		foreach (string play in new[] { "Play=2", "Play=0" }) {
			animator.Bind (play, 0.1f, "ClearLine");
			animator.Bind (play, 0.5f, "ClearGame");
		}
		Board (Make ("board", new Vector3 ()));
		Common ();
		menu.ColorNumberButton = tints;
		// These are 25 level buttons named 1 to 25, nine to a row. Button i sits at column i % 9
		// and row i / 9, so i = 10 lands at x = -1.8, y = 4.2.
		menu.SpriteRenderColor = Many (25, i => Button ((i + 1).ToString (), -2.4f + i % 9 * 0.6f, 4.7f - i / 9 * 0.5f));
		// Each background takes its button's position, so bg n lies behind button n.
		menu.BgNumbersLvl = Many (25, i => Renderer ("bg " + (i + 1), menu.SpriteRenderColor [i].transform.position).gameObject);
		menu.SelectLVLname = Many (6, i => Art ("pack name " + i));
		menu.NameSprite = Renderer ("NameSprite");
		menu.NuberLVLUp = Renderer ("NuberLVLUp");
		menu.RankIcon = Renderer ("RankIcon");
		menu.NameRank = Many (9, i => "Rank " + (i + 1));
		menu.SpriteRank = Many (9, i => Art ("rank icon " + (i + 1)));
		menu.NameRanks = Text ("NameRanks");
		menu.Descript = Text ("Descript");
		menu.SelectGO = Make ("SelectGO", new Vector3 ());
		menu.LevlGo = Make ("LevlGo", new Vector3 ());
		menu.TableLike = Panel<TableLike> ("TableLike");
		menu.TableNew = Engine.Prefab (Make ("TableNew", new Vector3 ()));
		menu.TableTime = Panel<TabeTime> ("TableTime");
		// Seven buttons to a row, 0.8 apart, below the board; Program's tap command finds them by
		// these names.
		string[] buttons = { "classic", "hindrance", "tunel", "splitter", "play", "like", "sounds", "Esc", "next", "home", "back", "retry" };
		for (int i = 0; i < buttons.Length; i++)
			Button (buttons [i], -2.4f + i % 7 * 0.8f, -3.5f - i / 7 * 0.6f);
	}

	/// <summary>Scene 1: the timed mode, its level prefab and its results.</summary>
	public static void Timed ()
	{
		Camera ();
		GameObject timeObject = Make ("TimeSceneController", new Vector3 ());
		TimeSceneController time = timeObject.AddComponent<TimeSceneController> ();
		timeObject.AddComponent<Animator> ();
		GameObject level = Make ("TimeLevel", new Vector3 ());
		// The board built under TimeLevel leaves the scene with it below, so scene 1 starts with
		// no board, and each copy of TimeLevel brings its own cells.
		Board (level);
		level.AddComponent<TimeLevelAnim> ();
		Animator levelAnimator = level.AddComponent<Animator> ();
		// Playing goLvl1_End on a copy calls InstDest half a second later; playing goLvl1_rest
		// calls Dest.
		levelAnimator.Bind ("goLvl1_End", 0.5f, "InstDest");
		levelAnimator.Bind ("goLvl1_rest", 0.5f, "Dest");
		Engine.Prefab (level);
		time.TimeLevel = level;
		Common ();
		time.Result_table = Make ("Result table", new Vector3 ()).AddComponent<Animator> ();
		time.NameRanks = Many (5, i => Text (new[] { "note", "last", "rank", "best", "timer" } [i]));
		time.RankIcon = Renderer ("RankIcon");
		time.IconRank = Many (3, i => Art ("time rank " + (i + 1)));
		time.ButtonsPLay = Many (3, i => Renderer (new[] { "pause", "restart", "retry" } [i]).gameObject);
		// The play buttons start hidden, so Find and raycasts skip them until a script shows them.
		foreach (GameObject button in time.ButtonsPLay)
			button.SetActive (false);
		time.PausePlay = new[] { Art ("paused"), Art ("running") };
		// FlashPause starts hidden; Program's Show lists it among the panels only while it is
		// active.
		time.FlashPause = Make ("FlashPause", new Vector3 ());
		time.FlashPause.SetActive (false);
		time.color = new Color32 (255, 255, 255, 255);
	}
}
